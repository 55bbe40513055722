/*
 * Event asset broadcasting a sound config paired with the AudioSource that should play it.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SoundWithSourceGameEventSO", menuName = "Configs/SoundWithSourceGameEventSO")]
public class SoundWithSourceGameEventSO : GameEventSO<SoundConfigWithSource>
{
}
