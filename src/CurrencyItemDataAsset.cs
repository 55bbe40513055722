/*
 * Holds one currency's balance as inventory data and lets callers spend or gain it without going
 * below zero. Each successful change raises an event with the change and the new balance, and
 * CurrencyTextUI subscribes to it. Server data replaces the balance directly and raises no event.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "CurrencyItemDataAsset", menuName = "Data/CurrencyItemDataAsset")]
public class CurrencyItemDataAsset : ScriptableObject
{
    [SerializeField] private CurrencyType currencyType;
    [SerializeField] private string currencyName;
    [SerializeField] private InventoryItemData itemData;

    public CurrencyType CurrencyType => currencyType;
    public string CurrencyName => currencyName;

    private event Action<ChangeCurrencyEventArg> eventChangeValueListener;

    public float GetValue()
    {
        return itemData.GetQuantity();
    }

    public bool IsCanChangeValue(float valueChange)
    {
        // Example: a balance of 5 with a change of -5 gives 0 and is allowed; a change of -7 gives
        // -2 and is refused.
        if (GetValue() + valueChange < 0)
        {
            return false;
        }

        return true;
    }

    public bool TryChangeValue(float valueChange)
    {
        float beforeValue = GetValue();
        if (IsCanChangeValue(valueChange) == false)
        {
            return false;
        }

        itemData.ChangeQuantity(valueChange);

        // The new balance sent to listeners is computed from the value read before the change.
        RaiseEvent(valueChange, beforeValue + valueChange);
        return true;
    }

    public void ApplyDataFromServer(InventoryItemData itemData)
    {
        // Data for another currency type is ignored, so a mismatched entry cannot overwrite this
        // balance.
        if (itemData.type != (int)this.CurrencyType)
        {
            return;
        }

        this.itemData = itemData;
    }

    private void RaiseEvent(float valueChange, float valueAfterChanged)
    {
        eventChangeValueListener?.Invoke(new ChangeCurrencyEventArg
        {
            valueChange = valueChange,
            valueAfterChanged = valueAfterChanged
        });
    }

    public void RegisterEvent(Action<ChangeCurrencyEventArg> action)
    {
        eventChangeValueListener += action;
    }

    public void UnRegisterEvent(Action<ChangeCurrencyEventArg> action)
    {
        eventChangeValueListener -= action;
    }
}
