/*
 * Turns the untyped reward data into T by deserializing its string form as JSON. The result is
 * stored in _currentData before SetUpUI runs, so subclasses can read either the argument or the
 * field.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

public abstract class ItemOpenBoxHighLightT<T> : ItemOpenBoxHighLight
{
    protected T _currentData;
    public override void SetUpData(object dataString, Action onDoneSetUp)
    {
        _currentData = JsonConvert.DeserializeObject<T>(dataString.ToString());
        SetUpUI(_currentData, onDoneSetUp);
    }

    protected abstract void SetUpUI(T data, Action onDoneSetUp);
}
