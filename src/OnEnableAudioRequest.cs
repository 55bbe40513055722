/*
 * Raises its sound config through the event asset each time the component is enabled.
 */
using UnityEngine;

public class OnEnableAudioRequest : MonoBehaviour
{
    public SoundGameEventSO eventSO;
    public SoundItemConfig config;

    private void OnEnable()
    {
        eventSO?.Raise(config);
    }
}
