using System;
using Quantum;

/// <summary>
/// Mirrors the simulation's game state for the views: reads it from the verified frame each
/// frame and tells listeners when it changes.
/// </summary>
public class GameStateObserver : MonoSingleton<GameStateObserver>
{
    private GameState currentState = GameState.Loading;
    private bool isAvailable;

    public event Action<GameState> OnChangeStateCallback;

    /// <summary>
    /// True once the observer has read a state from a running game.
    /// </summary>
    public static bool IsAvailable => IsAlive && Instance.isAvailable;

    public static GameState CurrentState => IsAlive ? Instance.currentState : GameState.Loading;

    /// <summary>
    /// The countdown is over: the round is playing or past it.
    /// </summary>
    public static bool IsGameStarted()
    {
        return IsAvailable && CurrentState >= GameState.Playing;
    }

    private void Update()
    {
        var frame = QuantumRunner.Default?.Game?.Frames.Verified;
        if (frame == null || !frame.TryGetSingleton<GameStateComp>(out var gameStateComp))
        {
            return;
        }

        isAvailable = true;
        if (gameStateComp.gameState == currentState)
        {
            return;
        }

        currentState = gameStateComp.gameState;
        OnChangeStateCallback?.Invoke(currentState);
    }
}
