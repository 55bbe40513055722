/*
 * Event asset, creatable from the menu, with an int payload; all behavior comes from the generic
 * base.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GameEventIntSO", menuName = "Configs/GameEventIntSO")]
public class GameEventIntSO : GameEventSO<int>
{
}
