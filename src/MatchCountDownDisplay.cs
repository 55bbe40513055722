/*
 * Runs a match countdown clock on the client. The start event sets the timer from the event's
 * countdown time, each fixed step subtracts the fixed delta and redraws the text, and game over
 * freezes it. A late joiner takes the remaining time from the verified frame's GameTimingComp
 * unless the game has already ended. Subscriptions are dropped in OnDestroy.
 */
using Quantum;
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;

public class MatchCountDownDisplay : MonoBehaviour
{
    [SerializeField] private Text textBox;
    private bool isCountingDown;
    private float timer;

    private async void Start()
    {
        isCountingDown = false;
        QuantumEvent.Subscribe<EventStartGame>(listener: this, StartMatchCountDown);
        QuantumEvent.Subscribe<EventGameOver>(listener: this, StopMatchCountDown);

        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
    }

    private unsafe void ResyncData()
    {
        if (GameStateObserver.CurrentState == GameState.GameEnded)
        {
            return;
        }

        var f = QuantumGameUpdater.verifyFrame;
        // Counting is switched on before the singleton lookup. Without a GameTimingComp the clock
        // keeps whatever timer it already has, and at zero FixedUpdate draws nothing.
        isCountingDown = true;
        if (!f.Unsafe.TryGetPointerSingleton<GameTimingComp>(out var timingComp))
        {
            return;
        }

        timer = timingComp->timer.AsFloat;
    }

    private void OnDestroy()
    {
        QuantumEvent.UnsubscribeListener<EventStartGame>(listener: this);
        QuantumEvent.UnsubscribeListener<EventGameOver>(listener: this);
    }

    private void FixedUpdate()
    {
        if (isCountingDown && timer > 0)
        {
            timer -= Time.fixedDeltaTime;
            // Clamping makes the last draw read 00:00 instead of a negative time; once the timer
            // is zero the outer check stops further updates.
            if (timer < 0)
            {
                timer = 0;
            }

			// The whole time rounds up before it is split, so 59.2 s shows 01:00 and 61.5 s shows 01:02.
			int totalSeconds = Mathf.CeilToInt(timer);
			int minutes = totalSeconds / 60;
			int seconds = totalSeconds % 60;
			textBox.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }

    private void StartMatchCountDown(EventStartGame e)
    {
        isCountingDown = true;
        timer = e.cdTime.AsFloat;
    }

    private void StopMatchCountDown(EventGameOver e)
    {
        isCountingDown = false;
    }
}
