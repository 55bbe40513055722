/*
 * Counts eliminated players for the hot potato HUD. Each lose event bumps the running total, plays
 * the announcement and shows the explosion effect; after a delay the effect hides and the update
 * sequence plays. The displayed numbers change only when UpdateNumEliminatedPlayer or
 * UpdateCurrentNumEliminatedPlayer run, and neither is called from within this class. A late
 * joiner is resynced from the verified frame once the game state observer is available.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Threading.Tasks;
using BrunoMikoski.AnimationSequencer;

public class HotPotato_UIEliminatedCount : MonoBehaviour
{
    [SerializeField] private Text txtCountEliminated;
    [SerializeField] private Text txtTotalEliminated;
    [SerializeField] private AnimationSequencerController annouceEliminated;
    [SerializeField] private AnimationSequencerController updateEliminated;
    [SerializeField] private GameObject Fx_Ui_Explored;
    [SerializeField] private TextMeshProUGUI numDeathPlayerCurrently;
    [SerializeField] private int animationUpdateNumEliminatedPlayerTime;
    int currentTotalPlayerLose = 0;
    int currentPlayerLose = 0;

    private async void Awake()
    {
        QuantumEvent.Subscribe<EventOnPlayerLose>(listener: this, HandlePlayerLose);
        QuantumEvent.Subscribe<EventUpdateTargetEliminated>(listener: this, HandleUpdateTargetEliminated);
        txtCountEliminated.text = currentTotalPlayerLose.ToString();
        Fx_Ui_Explored.SetActive(false);

        // The wait is tied to this object's destroy token, so it ends if the panel is destroyed
        // first.
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
    }

    private unsafe void ResyncData()
    {
        // sync total player eliminated
        var f = QuantumGameUpdater.verifyFrame;
        currentTotalPlayerLose = f.GetCurrentEliminatedPlayerCount();
        txtCountEliminated.text = currentTotalPlayerLose.ToString();

        // sync count to win
        var gamePhaseIterator = f.Filter<GamePhaseComp>();
        // If several GamePhaseComp entities exist, the last one iterated sets the target text.
        while (gamePhaseIterator.NextUnsafe(out _, out var playerphaseComp))
        {
            txtTotalEliminated.text = "/ " + playerphaseComp->totalPlayerNeedToEliminated.ToString();
        }
    }

    private void HandleUpdateTargetEliminated(EventUpdateTargetEliminated callback)
    {
        txtTotalEliminated.text = "/ " + callback.targetEliminated.ToString();
    }

    private void HandlePlayerLose(EventOnPlayerLose callback)
    {
        currentTotalPlayerLose++;
        annouceEliminated.Play();
        Fx_Ui_Explored.SetActive(true);
        AnimationUpdateNumEliminatedPlayer();
    }

    async private void AnimationUpdateNumEliminatedPlayer()
    {
        // Task.Delay takes milliseconds, so a value of 1500 keeps the effect visible for 1.5 s
        // before the update sequence plays.
        await Task.Delay(animationUpdateNumEliminatedPlayerTime);
        Fx_Ui_Explored.SetActive(false);
        updateEliminated.Play();
    }


    public void UpdateNumEliminatedPlayer()
    {
        txtCountEliminated.text = currentTotalPlayerLose.ToString();
    }

    public void UpdateCurrentNumEliminatedPlayer()
    {
        // Shows how many eliminations happened since the previous call, then moves the marker.
        // With a total of 5 and a marker of 3 it shows 2 and sets the marker to 5.
        numDeathPlayerCurrently.text = (currentTotalPlayerLose - currentPlayerLose).ToString();
        currentPlayerLose = currentTotalPlayerLose;
    }
}
