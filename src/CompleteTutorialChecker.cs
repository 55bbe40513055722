/*
 * Waits until the GameStateObserver singleton exists, then listens to its state changes. On
 * GameOver, it calls the inherited CompleteTutorial when at most one winning player remains or the
 * match is in its last round.
 */
using System;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;


public class CompleteTutorialChecker : OnStartCompleteTutorial
{
    [SerializeField] MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] RoundOverData       roundOverData;


    private async void Start()
    {
        await UniTask.WaitUntil(() => MonoSingleton<GameStateObserver>.IsAlive);
        MonoSingleton<GameStateObserver>.Instance.OnChangeStateCallback += HandleGameChangeState;
    }

    private void OnDestroy()
    {
        // Unsubscribes only while the observer still exists, since it may be destroyed before this
        // component.
        if (MonoSingleton<GameStateObserver>.IsAlive)
        {
            MonoSingleton<GameStateObserver>.Instance.OnChangeStateCallback -= HandleGameChangeState;
        }
    }

    private void HandleGameChangeState(GameState gameState)
    {
        if (gameState != GameState.GameOver) return;
        if (IsGameOver()) CompleteTutorial();
    }

    bool IsGameOver()
    {
        return roundOverData.listWinPlayer.Count <= 1 || matchFoundDataAsset.IsLastRound;
    }
}
