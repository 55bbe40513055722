/*
 * Sets up the match once OnGameSceneStarted has been called. For a player who has already fought a
 * battle, it waits for a Quantum game with a local player, sends a skip-time command carrying
 * time, removes the ghost bot and hides itself. On the first battle it sends only a bot-removal
 * command, and its ghost flag is the opposite of the tutorial asset's IsUseGhostBot. The wait for
 * the game is bounded by a cancel timer started from MathUtils.ToMiliSeconds(2).
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class FisrtMatchOnly : MonoBehaviour
{
    [SerializeField] float            time;
    [SerializeField] PlayerDataAsset playerDataAsset;
    [SerializeField] TutorialDataAsset           tutorialDataAsset;
    bool onGameSceneStarted;
    public void OnGameSceneStarted()
    {
        onGameSceneStarted = true;
    }

    private async void Start()
    {
        await UniTask.WaitUntil(() => onGameSceneStarted);
        try
        {
            // The token source is created with the field, so the timer can be armed here without
            // further setup.
            cancelToken.CancelAfter(MathUtils.ToMiliSeconds(2));
            if (playerDataAsset.BattleCount > 0)
            {
                await UniTask.WaitUntil(() =>
                    QuantumRunner.Default && QuantumRunner.Default.Game != null &&
                    QuantumRunner.Default.Game.GetLocalPlayers().Length > 0, cancellationToken: cancelToken.Token);
                if (cancelToken.IsCancellationRequested)
                {
                    gameObject.SetActive(false);
                    cancelToken = null;
                    return;
                }
                CommandSkipTimeStart c = new CommandSkipTimeStart() {timeSetup = time.ToFP()};
                QuantumRunner.Default.Game.SendCommand(c);
                CommandDestroyBot t = new CommandDestroyBot() { isGhostBot = true };
                QuantumRunner.Default.Game.SendCommand(t);
                gameObject.SetActive(false);
                // The source is cleared after use, so OnDestroy has nothing left to cancel.
                cancelToken = null;
                return;
            }
            if (tutorialDataAsset.IsUseGhostBot())
            {
                CommandDestroyBot t = new CommandDestroyBot() { isGhostBot = false };
                QuantumRunner.Default.Game.SendCommand(t);
            }
            else
            {
                CommandDestroyBot t = new CommandDestroyBot() { isGhostBot = true };
                QuantumRunner.Default.Game.SendCommand(t);
            }
        }
        catch
        {
           // ignored
        }
    }

    private void OnDestroy()
    {
        // Destroying the object cancels a wait that is still pending.
        cancelToken?.Cancel();
        cancelToken = null;
    }

    private CancellationTokenSource cancelToken = new CancellationTokenSource();
}
