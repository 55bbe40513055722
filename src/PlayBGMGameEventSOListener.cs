/*
 * Component relaying PlayBGMGameEventSO bool payloads to an inspector-wired UnityEvent<bool>
 * response.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class PlayBGMGameEventSOListener : GameEventSOListener<bool, PlayBGMGameEventSO, UnityEvent<bool>>
{
}
