/*
 * Shows the race's remaining time from the simulation. Tracking starts on the game-start event, or
 * right after Awake if GameStateObserver already reports the game as started, which covers a start
 * that happened earlier. Each frame reads timeOut from the first ObstacleRacingGameLogicComp in
 * the verified frame. The text is rewritten only when the whole-second value changes, and the end
 * countdown sequence plays when that value becomes 5.
 */
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.UI;
using Quarito;

public class OR_UIGameTimeTracker : MonoBehaviour
{
    [SerializeField] private Text         txtGameTimer;
    [SerializeField] private AnimationSequencerController endGameCountDown;
    private                  float        currentGameTime;
    private                  bool         canTrackGameTime;
    
    async void Awake()
    {
        QuantumEvent.Subscribe<EventGameStartPlaying>(this,this.StartTrackGameTime);
        QuantumEvent.Subscribe<EventOnPlayerWin>(this,this.HandlePlayerWin);
        // The wait is tied to this object's destruction, so it stops if the object is destroyed
        // first.
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            this.StartTrackGameTime();
        }
    }
    private void HandlePlayerWin(EventOnPlayerWin callback)
    {
    }
    
    private unsafe void Update()
    {
        if(!canTrackGameTime)return;
        float prevTime = currentGameTime;
        Frame f = QuantumGameUpdater.verifyFrame;
        var ObstacleRacingGameLogicFilter = f.Filter<ObstacleRacingGameLogicComp>();
        EntityRef ObstacleRacingGameLogicEntity;
        ObstacleRacingGameLogicComp*    obstacleRacingGameLogicComp;
        bool r = ObstacleRacingGameLogicFilter.NextUnsafe(out ObstacleRacingGameLogicEntity, out obstacleRacingGameLogicComp);
        // If no such entity exists, the previous time is kept and nothing is redrawn.
        if(r)
        {
            currentGameTime = obstacleRacingGameLogicComp->timeOut.AsFloat;
        }
        // For example, 6.9 then 6.2 both truncate to 6 and are skipped, while a later 5.95
        // truncates to 5, so the text is updated and the countdown plays.
        if(((int)prevTime) == ((int)currentGameTime))return;
        if(((int)currentGameTime) == 5)endGameCountDown.Play();
        txtGameTimer.text = ((int)currentGameTime).ToStringTime(true);
    }

    private void StartTrackGameTime(EventGameStartPlaying callback)
    {
        this.StartTrackGameTime();
    }
    private void StartTrackGameTime()
    {
        canTrackGameTime = true;
    }
}
