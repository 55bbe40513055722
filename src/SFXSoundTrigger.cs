/*
 * Raises a sound event with its configured sound item each time PlayAudio is called.
 */
using Sirenix.Utilities;
using UnityEngine;

public class SFXSoundTrigger : MonoBehaviour
{
    [SerializeField] private SoundGameEventSO eventSO;
    [SerializeField] private SoundItemConfig  config;
    
    public void PlayAudio()
    {
        eventSO.Raise(config);
    }
}
