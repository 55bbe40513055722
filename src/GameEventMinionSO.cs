using GameFeatures.Common.MinionData;
using UnityEngine;

/// <summary>
/// Event asset raised with the hero the player now uses.
/// </summary>
[CreateAssetMenu(fileName = "GameEventMinionSO", menuName = "Configs/GameEventMinionSO")]
public class GameEventMinionSO : GameEventSO<MinionDataModel>
{
}
