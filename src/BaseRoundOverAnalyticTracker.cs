/*
 * Records one round-over analytics event per round for the local player and leaves the actual
 * logging call to subclasses through LogEventRoundOver. Awake looks up the local user in the match
 * data and skips spectators. It then counts the non-spectating players and bots into
 * _basicRoundOverData and subscribes to the battle-end event and to Quantum's local win and lose
 * events. Whichever of those three handlers runs first sets the round result, sets _hasLogEvent
 * and logs; the later ones return early.
 */
using System;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public abstract class BaseRoundOverAnalyticTracker : MonoBehaviour
{
    [SerializeField]
    protected MatchFoundDataAsset _matchFoundDataAsset;
    
    [SerializeField]
    protected PlayerDataAsset _mainPlayerDataAsset;

    [SerializeField]
    protected RoundOverData _roundOverData;
    
    [SerializeField]
    protected GameEventVoidSO battleEndEventSO;

    [SerializeField]
    protected ThetanAnalyticAsset _analyticAsset;
    
    /// <summary>
    /// Filled with round number and head counts in Awake; each handler adds the result just before
    /// logging it.
    /// </summary>
    protected BasicRoundOverData _basicRoundOverData;

    /// <summary>
    /// Once-only guard shared with subclass handlers: whichever handler logs first sets it, so one
    /// round never produces two round-over events.
    /// </summary>
    protected bool _hasLogEvent;
    public virtual async void Awake()
    {
        // A null lookup or a spectator entry returns before any subscription, so that client never
        // logs a round-over event.
        var currRoomPlayerData = _matchFoundDataAsset.GetRoomPlayerDataByUserId(_mainPlayerDataAsset.UserId);
        
        //bỏ qua nếu ở trong phòng quan sát
        if (currRoomPlayerData == null || currRoomPlayerData.playerInRoomType == PlayerInRoomType.SPECTATOR)
        {
            return;
        }
        
        //trình bày telemetry sự kiện roundover ở đây
        battleEndEventSO.RegisterEvent(HandleGameOver);
        
        _basicRoundOverData.roundNumber = _matchFoundDataAsset.CurrentRound;
        _basicRoundOverData.countPlayerThisRound = 0;
        _basicRoundOverData.countBotThisRound = 0;


        // Spectators are skipped and every type other than PLAYER counts as a bot, so three
        // players, two bots and one spectator give countPlayerThisRound 3 and countBotThisRound 2.
        foreach (var roomPlayerData in _matchFoundDataAsset.PeopleInRoom)
        {
            if (roomPlayerData.playerInRoomType == PlayerInRoomType.SPECTATOR) continue;
            if (roomPlayerData.playerType == PlayerType.PLAYER)
            {
                _basicRoundOverData.countPlayerThisRound++;
            }
            else
            {
                _basicRoundOverData.countBotThisRound++;
            }
        }
        //tự subscribe thay vì dùng edit event SO
        QuantumEvent.Subscribe<EventOnLocalPlayerLose>(this, HandlePlayerLose);
        QuantumEvent.Subscribe<EventOnLocalPlayerWin>(this, HandlePlayerWin);
    }
    
    protected virtual void OnDestroy()
    {
        battleEndEventSO.UnRegisterEvent(HandleGameOver);
    }
    
    protected virtual void HandleGameOver()
    {
        if (_hasLogEvent) return;
        
        _hasLogEvent = true;
        
        // The result depends only on whether the winner list holds the local user id.
        if (_roundOverData.listWinPlayer.Contains(_mainPlayerDataAsset.UserId))
        {
            _basicRoundOverData.roundResult = true;
        }
        else
        {
            _basicRoundOverData.roundResult = false;
        }
        
        LogEventRoundOver(_basicRoundOverData);
    }
    
    protected virtual void HandlePlayerLose(EventOnLocalPlayerLose eventData)
    {
        if (_hasLogEvent) return;

        _hasLogEvent = true;
        
        _basicRoundOverData.roundResult = false;
        
        LogEventRoundOver(_basicRoundOverData);
    }
    
    protected virtual void HandlePlayerWin(EventOnLocalPlayerWin eventData)
    {
        if (_hasLogEvent) return;

        _hasLogEvent = true;
        
        _basicRoundOverData.roundResult = true;
        
        LogEventRoundOver(_basicRoundOverData);
    }
    
    protected abstract void LogEventRoundOver(BasicRoundOverData basicRoundOverData);
}
