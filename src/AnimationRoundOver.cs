/*
 * After a configured delay, shows the round-over effect object and raises the round-over sound
 * event.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class AnimationRoundOver : MonoBehaviour
{
    [SerializeField]
    private float timeRoundOver;
    [SerializeField]
    private GameObject fxRoundOver;
    [SerializeField]
    private SoundItemConfig roundOverAudio;
    [SerializeField]
    private SoundGameEventSO eventSO;

    public async void RoundOver()
    {
        // Seconds become whole milliseconds, so 1.25 gives 1250.
        await UniTask.Delay((int)(timeRoundOver * 1000));
        fxRoundOver.SetActive(true);
        eventSO.Raise(roundOverAudio);
    }
}
