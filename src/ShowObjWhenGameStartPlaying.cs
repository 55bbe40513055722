/*
 * Waits for GameStateObserver, then starts the listed sequencers at once if play has begun.
 * Otherwise it pauses them and starts them on the game-start event.
 */
using System.Collections.Generic;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class ShowObjWhenGameStartPlaying : MonoBehaviour
{
    [SerializeField]
    private List<AnimationSequencerController> allObjCanvas;

    async void Start()
    {
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, PlayerLoopTiming.Update, this.GetCancellationTokenOnDestroy());

        // This relies on the GameState enum order: every state at or after Playing counts as
        // already started.
        if (GameStateObserver.CurrentState >= GameState.Playing)
        {
            allObjCanvas.ForEach(x=>x.Play());
        }
        else
        {
            allObjCanvas.ForEach(x => x.Pause());
            QuantumEvent.Subscribe<EventGameStartPlaying>(listener: this, handler: HandleEventGameStartPlaying);
        }
    }

    private void HandleEventGameStartPlaying(EventGameStartPlaying callback)
    {
        allObjCanvas.ForEach(x => x.Play());
    }
}
