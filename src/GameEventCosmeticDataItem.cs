/*
 * Event asset that broadcasts LobbyCosmeticDataItem values; PlayerDataAsset raises it for lobby
 * skin and cosmetic changes.
 */
using Core.Asset;
using UnityEngine;

[CreateAssetMenu(fileName = "GameEventCosmeticDataItemSO", menuName = "Configs/GameEventCosmeticDataItemSO")]
public class GameEventCosmeticDataItem : GameEventSO<LobbyCosmeticDataItem>
{
}
