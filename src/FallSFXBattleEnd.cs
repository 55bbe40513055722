/*
 * Plays the fall sound after a delay given in seconds, at a pitch shared by all instances through
 * a static field. Each play raises the pitch by pitchIncreaseEachPlay. ResetBehaviour sets the
 * pitch to 1; before that first reset, the field is 0.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using Quarito;

public class FallSFXBattleEnd : MonoBehaviour
{
    [SerializeField] private SoundConfigWithSource config;
    [SerializeField] private float               pitchIncreaseEachPlay;
    [SerializeField] private float               delay;
    [SerializeField] private SoundWithSourceGameEventSO eventSO;
    private static float                                currentPitch;

    public static void ResetBehaviour()
    {
        currentPitch = 1;
    }
    public async void PlayAudio()
    {
        await UniTask.Delay(delay.FromSecondToMiliSecond());
        config.Source.pitch = currentPitch;
        eventSO.Raise(config);
        currentPitch += pitchIncreaseEachPlay;
    }
}
