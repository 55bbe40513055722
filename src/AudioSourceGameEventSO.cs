/*
 * Event asset, creatable from the menu, that broadcasts an AudioSource to registered listeners.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "AudioSourceGameEventSO", menuName = "Configs/AudioSourceGameEventSO")]
public class AudioSourceGameEventSO : GameEventSO<AudioSource>
{
}
