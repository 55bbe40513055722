/*
 * Bool event asset for background-music pause requests; no behavior is added to the generic base.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PauseBGMGameEventSO", menuName = "Configs/PauseBGMGameEventSO")]
public class PauseBGMGameEventSO : GameEventSO<bool>
{
}
