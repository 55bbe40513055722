/*
 * Component relaying StopBGMGameEventSO bool payloads to an inspector-wired UnityEvent<bool>
 * response.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class StopBGMGameEventSOListener : GameEventSOListener<bool, StopBGMGameEventSO, UnityEvent<bool>>
{
}
