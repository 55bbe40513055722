/*
 * Extends the round-over tracker for green light red light with the phase and turn reached, the
 * knock-out state and the round length in seconds. The game-start event stores the start tick. The
 * local-player-done event fills the extra fields and logs the round once. The game-end event fills
 * them only if no round time was set yet. The base win and lose handlers are overridden as empty,
 * so Quantum win and lose events never log here.
 */
using Quantum;
using UnityEngine;

public class GreenLightRedLightRoundOverAnalytic : BaseRoundOverAnalyticTracker
{
    private int gameStartTick;
    private int phase_end;
    private int turn_end;
    private bool is_knock_out;
    private int round_time;

    public void Start()
    {
        //tự subscribe thay vì dùng edit event SO
        QuantumEvent.Subscribe<EventLocalPlayerDoneGameGreenRed>(this, HandleLocalPlayerDoneGame);
        QuantumEvent.Subscribe<EventOnGameEndGreenRed>(this, HandleOnGameEnd);
        QuantumEvent.Subscribe<EventGameStartPlaying>(this, HandleGameStartPlaying);
        phase_end = 0;
        turn_end = 0;
        is_knock_out = false;
        // -1 marks that SetData has not run yet; HandleOnGameEnd relies on it.
        round_time = -1;
    }
    
    void HandleGameStartPlaying(EventGameStartPlaying callback)
    {
        gameStartTick = callback.Tick;
    }
    
    void HandleLocalPlayerDoneGame(EventLocalPlayerDoneGameGreenRed callback)
    {
        // SetData runs even if the round was already logged, so the fields always reflect the
        // latest done event.
        SetData(callback.phaseEnd, callback.turnEnd, callback.isKnockOut, callback.Tick);
        
        if (_hasLogEvent) return;
        
        _hasLogEvent = true;
        
        // Not being knocked out counts as a win.
        _basicRoundOverData.roundResult = (bool)callback.isKnockOut == false;
        
        LogEventRoundOver(_basicRoundOverData);
    }
    
    protected override void HandlePlayerWin(EventOnLocalPlayerWin eventData)
    {
    }
    
    protected override void HandlePlayerLose(EventOnLocalPlayerLose eventData)
    {
    }
    
    void HandleOnGameEnd(EventOnGameEndGreenRed callback)
    {
        if(round_time >= 0) return;
        SetData(callback.phaseEnd, callback.turnEnd, callback.isKnockOut, callback.Tick);
    }
    
    void SetData(int phaseEnd, int turnEnd, bool isKnockOut, int eventTick)
    {
        // The phase is stored one-based: a phaseEnd of 0 is reported as 1.
        phase_end = phaseEnd + 1;
        turn_end = turnEnd;
        is_knock_out = isKnockOut;
        var frame = QuantumGameUpdater.verifyFrame;
        if (eventTick - gameStartTick < 0)
        {
            round_time = 0;
            return;
        }
        // Integer division of elapsed ticks by the simulation rate gives whole seconds: start tick
        // 120, event tick 1920 and UpdateFPS 60 give 30.
        round_time = (eventTick - gameStartTick) / frame.SessionConfig.UpdateFPS;
    }
    
    protected override void LogEventRoundOver(BasicRoundOverData basicRoundOverData)
    {
        _analyticAsset.LogRoundEndGreenLightRedLight(basicRoundOverData, phase_end, turn_end, is_knock_out, round_time);
    }
}
