/*
 * Event asset, creatable from the menu, that broadcasts SoundItemConfig payloads to its registered
 * listeners.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SoundGameEventSO", menuName = "Configs/SoundGameEventSO")]
public class SoundGameEventSO : GameEventSO<SoundItemConfig>
{
}
