/*
 * Component relaying PauseBGMGameEventSO bool payloads to an inspector-wired UnityEvent<bool>
 * response.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class PauseBGMGameEventSOListener : GameEventSOListener<bool, PauseBGMGameEventSO, UnityEvent<bool>>
{
}
