/*
 * Component forwarding bool payloads from a GameEventBoolSO to an inspector-wired
 * UnityEvent<bool>.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class GameEventBoolSOListener : GameEventSOListener<bool, GameEventBoolSO, UnityEvent<bool>>
{
}
