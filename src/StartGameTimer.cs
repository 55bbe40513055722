/*
 * Polls the predicted frame each Update while the game state is Countdown and rounds the remaining
 * time up to whole seconds. It plays the countdown animation on reaching 3, raises the tick sound
 * on 3, 2 and 1, and raises the go sound on 0. The component then destroys itself, and it also
 * does so if the state is already past Countdown.
 */
using BrunoMikoski.AnimationSequencer;
using Quantum;
using UnityEngine;
using UnityEngine.UI;
using Quarito;

public class StartGameTimer : QuantumCallbacks
{
    [SerializeField]
    public AnimationSequencerController countDown;

    [SerializeField]
    private SoundItemConfig countDownAudio;

    [SerializeField]
    private SoundItemConfig goAudio;

    [SerializeField]
    private SoundGameEventSO eventSO;

    private int lastCountdown = -1;

    void Update()
    {
        UpdateCountdown();
    }

    private void UpdateCountdown()
    {
        if( QuantumRunner.Default == null ||QuantumRunner.Default.Game == null)
            return;

        var frame = QuantumGameUpdater.predictedFrame;
        
        if (frame == null)
            return;
        
        if( !frame.TryGetSingleton<GameStateComp>(out var state) )
            return;

        if (state.gameState > GameState.Countdown)
        {
            UnityEngine.Object.Destroy(this);
            return;
        }
        
        if( state.gameState != GameState.Countdown )
            return;
        
        // Rounding up turns 2.4 into 3 and 0.3 into 1, so 0 is reached only when the timer hits
        // exactly zero.
        var currentCountdown = state.countdownStartGame.AsFloat.RoundToUpperInt();
        if (currentCountdown == 0 )
        {
            eventSO.Raise(goAudio);
            UnityEngine.Object.Destroy(this);
            return;
        }

        // lastCountdown keeps each second from firing more than once across frames. Passing from
        // 2.4 to 2.0 changes 3 to 2, which raises a single tick.
        if ( lastCountdown != currentCountdown )
        {
            lastCountdown = currentCountdown;
            if ( currentCountdown == 3 )
                countDown.Play();
              
            if( currentCountdown is >= 1 and <= 3 )
                eventSO.Raise(countDownAudio);
        }
    }
}
