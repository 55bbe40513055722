using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

// This class is base class, it is contract to define methods for open box item highlights
public abstract class ItemOpenBoxHighLight : MonoBehaviour
{
    [SerializeField] private SoundGameEventSO soundGameEvent;
    [SerializeField] private SoundItemConfig soundConfig;
    [SerializeField] private float playSFXDelay;

    // This is called to set up data and UI
    public abstract void SetUpData(object dataString, Action onDoneSetUp);

    // Show item
    // This method is optional, because no need to override for some items
    public virtual async void ShowItem(Action onDoneHighlight)
    {
        // Without a sound config nothing is delayed or played. Subclasses still run their own show
        // logic after the base call.
        if (!soundConfig)
        {
            return;
        }

        // playSFXDelay is in seconds, for example 0.5 gives a 500 ms wait.
        await UniTask.Delay((int)(playSFXDelay * 1000f));
        soundGameEvent?.Raise(soundConfig);
    }
}
