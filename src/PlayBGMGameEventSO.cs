/*
 * Bool event asset for background-music play requests; no behavior is added to the generic base.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "PlayBGMGameEventSO", menuName = "Configs/PlayBGMGameEventSO")]
public class PlayBGMGameEventSO : GameEventSO<bool>
{
}
