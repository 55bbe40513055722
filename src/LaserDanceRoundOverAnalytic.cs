/*
 * Records how the local player's Laser Dance round ended and logs it after the round. Death events
 * set a numeric cause code, which stays 0 when none arrives and is overwritten by later causes.
 * Bomb impacts are counted. The win and lose overrides read the laser-dance timer singleton for
 * phase and time before passing on to the base handling, and logging waits one frame.
 */
using Quantum;
using System;
using Cysharp.Threading.Tasks;
using StompyRobot.SRF.Extensions;
using UnityEngine;
using Photon.Realtime;
using Quantum.Task;

public class LaserDanceRoundOverAnalytic : BaseRoundOverAnalyticTracker
{
    private enum DeathReason
    {
        /// <summary>
        /// These numbers are the dead_type values sent in the log.
        /// </summary>
        NormalLaser = 1,
        SwipeLaser = 2,
        FallOut = 3
    }

    private int phase = 0;
    private int round_time;

    private int dead_type = 0;
    private int bomb_hit_times = 0;
    
    void Start()
    {
        QuantumEvent.Subscribe<EventLocalDeathByNormalLaser>(this, HandleDeathByNormalLaser);
        QuantumEvent.Subscribe<EventLocalDeathBySwipeLaser>(this, HandleDeathBySwipeLaser);
        QuantumEvent.Subscribe<EventLocalDeathByFallOutPlatform>(this, HandleDeathByFallOutPlatform);
        QuantumEvent.Subscribe<EventLocalBombImpact>(this, HandleBombImpact);

        dead_type = 0;
        bomb_hit_times = 0;
    }
    
    private void HandleBombImpact(EventLocalBombImpact callback)
    {
        // Every local bomb impact event counts; there is no user id check here.
        bomb_hit_times++;
    }
    
    private void HandleDeathByFallOutPlatform(EventLocalDeathByFallOutPlatform callback)
    {
        dead_type = (int)DeathReason.FallOut;
    }

    private void HandleDeathByNormalLaser(EventLocalDeathByNormalLaser callback)
    {
        dead_type = (int)DeathReason.NormalLaser;
    }
    
    private void HandleDeathBySwipeLaser(EventLocalDeathBySwipeLaser callback)
    {
        dead_type = (int)DeathReason.SwipeLaser;
    }

    protected override void HandlePlayerWin(EventOnLocalPlayerWin eventData)
    {
        QuantumGameUpdater.verifyFrame.TryGetSingleton(out TimeForLaserDance timer);
        
        // Phase and time are captured when the result is known and cast to int.
        phase = (int)timer.currentPhase;
        round_time = (int)timer.currentTime;
        base.HandlePlayerWin(eventData);
    }

    protected override void HandlePlayerLose(EventOnLocalPlayerLose eventData)
    {
        QuantumGameUpdater.verifyFrame.TryGetSingleton(out TimeForLaserDance timer);
        
        phase = (int)timer.currentPhase;
        round_time = (int)timer.currentTime;
        base.HandlePlayerLose(eventData);
    }
    
    protected override async void LogEventRoundOver(BasicRoundOverData basicRoundOverData)
    {
        await UniTask.DelayFrame(1);
        _analyticAsset.LogRoundEndLaserDance(basicRoundOverData, phase, round_time, dead_type, bomb_hit_times);
    }
}
