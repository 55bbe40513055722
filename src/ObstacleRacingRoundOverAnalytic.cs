/*
 * Builds per-section death counts and per-section pass times for the main player in an Obstacle
 * Racing round. Timing starts when the game state switches to PlayUI. Each main-player checkpoint,
 * and the win, closes a section by appending its death count and elapsed whole seconds and then
 * resetting both. At round over the lists are padded with zeros to the number of CheckPoint
 * entities in the verified frame before being logged.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using StompyRobot.SRF.Extensions;
using UnityEngine;
using Quantum;
using Quantum.Task;

public class ObstacleRacingRoundOverAnalytic : BaseRoundOverAnalyticTracker
{
    private int _countPlayerDeath;
    private List<int> _listDeathPerSection = new List<int>();

    private List<int> _listTimePassSection = new List<int>();
    private int _currentTimeStartSection;
    
    void Start()
    {
        if (MonoSingleton<GameStateObserver>.IsAlive)
        {
            // Subscribes only if the observer exists; OnDestroy unsubscribes under the same check.
            MonoSingleton<GameStateObserver>.Instance.OnChangeStateCallback += HandleGameChangeState;
        }
        Quantum.QuantumEvent.Subscribe<EventPlayerFallOffPlayArea>(this, HandlePlayerFallOut);
        Quantum.QuantumEvent.Subscribe<EventOnPlayerReachCheckPoint>(this, HandlePlayerReachCheckPoint);
    }

    protected override void HandlePlayerWin(EventOnLocalPlayerWin eventData)
    {
        // The finish line closes the last section in the same way as a checkpoint.
        CheckPointReach();
        base.HandlePlayerWin(eventData);
    }

    void HandlePlayerReachCheckPoint(EventOnPlayerReachCheckPoint callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.player, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                CheckPointReach();
            }
        }
    }

    private void CheckPointReach()
    {
        _listDeathPerSection.Add(_countPlayerDeath);
        _countPlayerDeath = 0;
        // Both times are truncated before subtracting; for example, a start of 5 and a Time.time
        // of 12.7 give 12 - 5 = 7 seconds.
        _listTimePassSection.Add((int)Time.time - _currentTimeStartSection);
        _currentTimeStartSection = (int)Time.time;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (MonoSingleton<GameStateObserver>.IsAlive)
        {
            MonoSingleton<GameStateObserver>.Instance.OnChangeStateCallback -= HandleGameChangeState;
        }
    }

    private void HandleGameChangeState(GameState gameState)
    {
        if (gameState == GameState.PlayUI)
        {
            _currentTimeStartSection = (int)Time.time;
        }
    }

    void HandlePlayerFallOut(EventPlayerFallOffPlayArea callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.playerEntity, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                _countPlayerDeath += 1;
            }
        }
    }
  
    protected override void LogEventRoundOver(BasicRoundOverData basicRoundOverData)
    {
        // Deaths after the last closed section are added as one more entry, but only when there
        // were some.
        if (_countPlayerDeath > 0)
        {
            _listDeathPerSection.Add(_countPlayerDeath);
        }
        Frame f = QuantumGameUpdater.verifyFrame;
        int currentCheckPointCount = 0;
        var filter = f.Filter<CheckPoint>();
        while (filter.Next(out var rayCastEntity, out var rayCastCheckPoint))
        {
            currentCheckPointCount++;
        }
        // if the player has failed to reach any checkpoint, the _listTimePassSections will be shorter than the _listDeathPerSections
        // it is okay to add the death between the last reached checkpoint & the end of the track to the last failed checkpoint here

        int shortLength = currentCheckPointCount - _listTimePassSection.Count;

        // Example: with 3 checkpoints, one reached after 2 deaths and then 1 more death, deaths
        // [2] become [2,1] and then [2,1,0], while times [t] become [t,0,0]. A negative
        // shortLength adds nothing.
        for (int i = 0; i < shortLength; i++)
        {
            _listTimePassSection.Add(0);
        }

        // Pads only up to the checkpoint count; a longer list is left as is.
        for (int i = _listDeathPerSection.Count; i < currentCheckPointCount; i++)
        {
            _listDeathPerSection.Add(0);
        }
        _analyticAsset.LogRoundEndObstacleRacing(basicRoundOverData, _listTimePassSection, _listDeathPerSection);
    }
}
