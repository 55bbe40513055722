/*
 * Shows the laser dance eliminated count next to its target. Lose events increment a local
 * counter, which Update writes into the text every frame. Target events replace the target text. A
 * late joiner reads both values from the verified frame once the game state observer is available.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.UI;

public class LaserDanceEliminatedCount : MonoBehaviour
{
    [SerializeField] private Text curEliminated;
    [SerializeField] private Text totalEliminated;
    [SerializeField] private int animationUpdateNumEliminatedPlayerTime;
    int numEliminated;

    private async void Awake()
    {
        numEliminated = 0;
        QuantumEvent.Subscribe<EventOnPlayerLose>(listener: this, HandleOnPlayerLose);
        QuantumEvent.Subscribe<EventUpdateTargetEliminated>(listener: this, HandleUpdateTargetEliminated);

        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
    }

    private unsafe void ResyncData()
    {
        var f = QuantumGameUpdater.verifyFrame;
        // Without a LaserDanceGameLogic singleton the target text stays unchanged, but the current
        // count below is still resynced.
        if (f.Unsafe.TryGetPointerSingleton<LaserDanceGameLogic>(out var logic))
        {
            totalEliminated.text = "/ " + logic->totalEliminated.ToString();
        }

        // get current eliminated
        numEliminated = f.GetCurrentEliminatedPlayerCount();
    }

    private void HandleUpdateTargetEliminated(EventUpdateTargetEliminated callback)
    {
        totalEliminated.text = "/ " + callback.targetEliminated.ToString();
    }

    private void HandleOnPlayerLose(EventOnPlayerLose callback)
    {
        numEliminated++;
    }

    private void Update()
    {
        curEliminated.text = numEliminated.ToString();
    }
}
