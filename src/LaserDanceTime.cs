/*
 * Shows the laser dance time remaining, read on each view update from the predicted frame's
 * TimeForLaserDance singleton as limit minus elapsed. The object starts hidden and appears on the
 * start event, or on resync for a late joiner. It hides again at game over. At the five-second
 * mark the end countdown sequence plays once.
 */
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.UI;

public class LaserDanceTime : QuantumCallbacks
{
    [SerializeField] protected Text textTime;
    [SerializeField] AnimationSequencerController endGameCountDown;
    bool endGameAnnouce;

    private async void Awake()
    {
        gameObject.SetActive(false);
        QuantumEvent.Subscribe<EventGameStartPlaying>(listener: this, StartGame);
        QuantumEvent.Subscribe<EventGameOver>(listener: this, OverGame);

        endGameAnnouce = false;
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
    }

    private void ResyncData()
    {
        gameObject.SetActive(true);
    }

    void OverGame(EventGameOver callback)
    {
        gameObject.SetActive(false);
    }

    void StartGame(EventGameStartPlaying callback)
    {
        gameObject.SetActive(true);
    }

    public override void OnUpdateView(QuantumGame game)
    {
        UpdateGameTime(game);
    }

    private void ChangeTime(float Time)
	{
		// Both parts truncate, so 125.7 s gives 2 minutes and 5 seconds and shows 02:05. The
		// countdown fires on the first update whose truncated time reads 00:05.
		int minutes = (int)((float)Time / 60);
		int seconds = (int)((float)Time - minutes * 60);

        if (minutes == 0 && seconds == 5 && !endGameAnnouce)
        {
            endGameCountDown.Play();
            endGameAnnouce = true;
        }

		textTime.text = string.Format("{0:00}:{1:00}", minutes, seconds);
	}

    private void UpdateGameTime(QuantumGame game)
    {
        if (!game.Frames.Predicted.TryGetSingleton<TimeForLaserDance>(out var timerDance))
        {
            return;
        }
        ChangeTime((timerDance.timeLimit - timerDance.currentTime).AsFloat);
    }
}
