/*
 * Component that forwards LobbyCosmeticDataItem payloads from the cosmetic event asset to an
 * inspector-wired UnityEvent response.
 */
using System;
using Core.Asset;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class GameEventCosmeticDataItemSOListener : GameEventSOListener<LobbyCosmeticDataItem, GameEventCosmeticDataItem, UnityEvent<LobbyCosmeticDataItem>>
{
}
