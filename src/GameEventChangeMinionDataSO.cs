using Core.Asset;
using UnityEngine;

/// <summary>
/// Event asset raised when an owned hero's data changes (an evolve).
/// </summary>
[CreateAssetMenu(fileName = "GameEventChangeMinionData", menuName = "Configs/GameEventChangeMinionData")]
public class GameEventChangeMinionDataSO : GameEventSO<ChangeMinionDataEventArg>
{
}
