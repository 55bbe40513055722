/*
 * Logs one tutorial section of an Obstacle Racing round during the player's first battle. Each
 * main-player checkpoint, or the win, closes a section by advancing a counter and resetting the
 * section timer and death count. Only the section whose number equals the serialized
 * passSectionIndex is logged.
 */
using Quantum;
using StompyRobot.SRF.Extensions;
using UnityEngine;

public class SectionPassObstacleRacingAnalytic : BaseTutorialAnalytic
{
    /// <summary>
    /// Counted from 1, because the counter is incremented before the comparison; the default 0
    /// never matches.
    /// </summary>
    [SerializeField] private int passSectionIndex = 0;
    private int checkPointIndex = 0;
    private float startSectionTime;
    private int countPlayerDeath = 0;

    void Start()
    {
        Quantum.QuantumEvent.Subscribe<EventPlayerFallOffPlayArea>(this, HandlePlayerFallOut);
        Quantum.QuantumEvent.Subscribe<EventOnPlayerReachCheckPoint>(this, HandlePlayerReachCheckPoint);
        Quantum.QuantumEvent.Subscribe<EventOnLocalPlayerWin>(this, HandleEventPlayerWin);
        checkPointIndex = 0;
        startSectionTime = Time.time;
        countPlayerDeath = 0;
    }

    private void HandleEventPlayerWin(EventOnLocalPlayerWin callback)
    {
        CheckPointReach();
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

    void HandlePlayerFallOut(EventPlayerFallOffPlayArea callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.playerEntity, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                countPlayerDeath++;
            }
        }
    }

    private void CheckPointReach()
    {
        checkPointIndex++;
        // Truncated to whole seconds; for example, 12.9 - 5.2 is logged as 7.
        int timeSection = (int)(Time.time - startSectionTime);
        startSectionTime = Time.time;

        if (checkPointIndex == passSectionIndex && _mainPlayerDataAsset.BattleCount == 0)
        {
            _analyticAsset.LogTutorialPhaseObstacleRacing(checkPointIndex, countPlayerDeath.ToString(), timeSection);
        }

        // Reset after every section, logged or not, so each section counts only its own falls.
        countPlayerDeath = 0;
    }
}
