/*
 * Component forwarding int payloads from a GameEventIntSO to an inspector-wired UnityEvent<int>.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class GameEventIntSOListener : GameEventSOListener<int, GameEventIntSO, UnityEvent<int>>
{
}
