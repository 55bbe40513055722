/*
 * Tracks a tutorial round during the first battle only. It logs the round's start with the gap
 * since the previous round ended and counts the main player's falls per checkpoint section. On
 * game over it logs finish, deaths per section and duration. Awake runs before Start, so it reads
 * the end time left by the previous round before Start resets it.
 */
using System.Collections.Generic;
using Quantum;
using UnityEngine;

// Fall/Die analytic are not the same as other games (TileFall, Bounce land) >> overwrite this class for those 2 games.
public class TutorialRoundAnalytic : BaseTutorialAnalytic
{
    protected int _countPlayerDeath = 0;
    protected float timeStart;
    /// <summary>
    /// Static, so one value is shared by all instances and carries from one round's object to the
    /// next; 0 means the current round hasn't ended yet.
    /// </summary>
    protected static float timeOver;

    protected int finish;
    [SerializeField] protected string keyNameRoundStart;
    [SerializeField] protected string keyNameRoundEnd;
    protected List<int> _listDeathPerSection = new List<int>();

    private void Awake()
    {
        basicRoundOverData.roundNumber = _matchFoundDataAsset.CurrentRound;
        if (!string.IsNullOrEmpty(keyNameRoundStart))
        {
            // A timeOver of 0 means no earlier round has ended, so no start is logged then.
            if (timeOver > 0 && _mainPlayerDataAsset.BattleCount == 0)
            {
                _analyticAsset.LogStartTutorialRound(basicRoundOverData, keyNameRoundStart, (int)(Time.time - timeOver));
            }
        }
    }

    protected void Start()
    {
        Quantum.QuantumEvent.Subscribe<EventPlayerFallOffPlayArea>(this, HandlePlayerFallOut);
        Quantum.QuantumEvent.Subscribe<EventOnLocalPlayerWin>(this, HandleEventPlayerWin);
        Quantum.QuantumEvent.Subscribe<EventOnLocalPlayerLose>(this, HandleEventPlayerLose);
        Quantum.QuantumEvent.Subscribe<EventOnPlayerReachCheckPoint>(this, HandlePlayerReachCheckPoint);
        Quantum.QuantumEvent.Subscribe<EventGameOver>(this, HandleEventGameOver);
        timeStart = Time.time;
        timeOver = 0;
        finish = 0;
    }

    protected virtual void HandleEventPlayerLose(EventOnLocalPlayerLose callback)
    {
    }

    protected virtual void HandleEventPlayerWin(EventOnLocalPlayerWin callback)
    {
        // A win fixes the end time, and a later game over keeps it instead of taking its own time.
        timeOver = Time.time;
        finish = 1;
        CheckPointReach();
    }

    protected virtual void HandlePlayerReachCheckPoint(EventOnPlayerReachCheckPoint callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.player, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                CheckPointReach();
            }
        }
    }

    protected virtual void CheckPointReach()
    {
        _listDeathPerSection.Add(_countPlayerDeath);
        _countPlayerDeath = 0;
    }

    protected virtual void HandlePlayerFallOut(EventPlayerFallOffPlayArea callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.playerEntity, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                _countPlayerDeath += 1;
            }
        }
    }

    protected virtual void HandleEventGameOver(EventGameOver callback)
    {
        if (timeOver == 0) timeOver = Time.time;
        if (_mainPlayerDataAsset.BattleCount == 0)
        {
            // Duration in whole seconds, truncated; for example, a start of 3.2 and an end of 41.9
            // give 38.
            _analyticAsset.LogEndTutorialRound(basicRoundOverData, keyNameRoundEnd, finish, _listDeathPerSection, (int)(timeOver - timeStart));
        }
    }
}
