/*
 * Bool event asset for background-music stop requests; no behavior is added to the generic base.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "StopBGMGameEventSO", menuName = "Configs/StopBGMGameEventSO")]
public class StopBGMGameEventSO : GameEventSO<bool>
{
}
