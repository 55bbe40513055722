/*
 * Shows the tutorial race's timeOut value once the game has started playing. Awake subscribes to
 * the game-start event and also checks the observer directly in case play began earlier; either
 * path sets the tracking flag. Each Update then reads timeOut from the first
 * TutorialRacingGameLogicComp in the verified frame and displays it truncated to whole seconds.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.UI;
using Quarito;

public class Tutorial_UIGameTimeTracker : MonoBehaviour
{
    #region Reference

    [SerializeField] private Text txtGameTimer;

    #endregion
    
    #region Internal Component

    private float currentGameTime;
    private bool canTrackGameTime;

    #endregion
    #region MonoBehavior
    
    private async void Awake()
    {
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe<EventGameStartPlaying>(
            this, StartTrackGameTime
        );
        //if game start playing befor awake
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            StartTrackGameTime();
        }
    }
    
    private unsafe void Update()
    {
        if(!canTrackGameTime) return;
        
        var tempFilter = QuantumGameUpdater.verifyFrame.Filter<TutorialRacingGameLogicComp>();
        // If no entity has the component, the value read on an earlier frame is shown again.
        if (tempFilter.NextUnsafe(out _, out var logic))
        {
            currentGameTime = (float)logic->timeOut;
        }
        
        txtGameTimer.text = Quarito.Utils.ToStringTime((int)currentGameTime, true);
    }

    private void StartTrackGameTime(EventGameStartPlaying callback)
    {
        StartTrackGameTime();
    }
    
    private void StartTrackGameTime()
    {
        canTrackGameTime = true;
    }

    #endregion
}
