/*
 * Tracks falls, floor positions and finish time for the main player in a Tile Fall round and logs
 * them at round over. Floor values come from tracking events as strings, and a main-player fall
 * resets the current floor to "0". Update accumulates the time used as the finish duration when
 * the local player wins.
 */
using Cysharp.Threading.Tasks;
using StompyRobot.SRF.Extensions;
using UnityEngine;
using Quantum;

public class TileFallRoundOverAnalytic : BaseRoundOverAnalyticTracker
{
    private int fall_times;
    private string end_position;
    private string max_position;
    private int finish_round_duration;
    /// <summary>
    /// A sum of frame deltas since this component started updating, not simulation time.
    /// </summary>
    private float localPlayerTime;

    void Start()
    {
        Quantum.QuantumEvent.Subscribe<EventPlayerFallOffPlayArea>(this, HandlePlayerFallOut);
        Quantum.QuantumEvent.Subscribe<EventTileFallDataTracking>(this, HandleTileFallDataTracking);
        
        fall_times = 0;
        end_position = 0.ToString();
        max_position = 0.ToString();
        finish_round_duration = 0;
        localPlayerTime = 0;
    }

    private void HandleTileFallDataTracking(EventTileFallDataTracking callback)
    {
        end_position = callback.curFloor.ToString();
        max_position = callback.maxFloor.ToString();
    }
    
    protected override void HandlePlayerWin(EventOnLocalPlayerWin eventData)
    {
        // Whole seconds, truncated; this stays 0 when the round ends without a win. For a win both
        // positions are cleared to null.
        finish_round_duration = (int)localPlayerTime;
        end_position = null;
        max_position = null;
        
        base.HandlePlayerWin(eventData);
    }

    void HandlePlayerFallOut(EventPlayerFallOffPlayArea callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.playerEntity, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                fall_times += 1;
                end_position = 0.ToString();   
            }
        }

    }

    private void Update()
    {
        localPlayerTime += Time.deltaTime;
    }

    protected override void LogEventRoundOver(BasicRoundOverData basicRoundOverData)
    {
        _analyticAsset.LogRoundEndTileFall(basicRoundOverData, fall_times, end_position, max_position, finish_round_duration);
    }
}
