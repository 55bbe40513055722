/*
 * Collects the main player's Hot Potato round figures from simulation events and sends them with
 * the round-end analytic. Each handler resolves the event's player entity to its runtime data in
 * the verified frame and keeps only events whose user id matches the main player. The latest star
 * count, phase of death and bomb countdown overwrite earlier values, while bomb pickups and
 * spawn-given bombs are counted. Phase timing is read from game settings in Start, and the
 * round-over hook waits one frame before logging everything.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class HotPotatoRoundOverAnalytic : BaseRoundOverAnalyticTracker
{
    [SerializeField] private GameParameterAsset gameParameter;
    
    private int _starCollected = 0;
    private int _numberBombKept = 0;
    private int _numberBombBySpawn = 0;
    /// <summary>
    /// This and _bombCountdown stay at -1, and are logged that way, when no matching event arrives
    /// for the main player.
    /// </summary>
    private int _phaseEnd = -1;
    private float _bombCountdown = -1;
    private float _phaseTime;
    private float _phaseDelay;
    
    /// <summary>
    /// The first entity the main player was seen holding a bomb with, so a later countdown event
    /// can still be matched when the player's data component can't be read.
    /// </summary>
    private EntityRef playerEntityCache;
    
    void Start()
    {
        Quantum.QuantumEvent.Subscribe<Quantum.EventUpdateStarCount>(this, HandleUpdateStarCount);
        Quantum.QuantumEvent.Subscribe<Quantum.EventPhaseDeath>(this, HandlePhaseDeath);
        Quantum.QuantumEvent.Subscribe<Quantum.EventGetBomb>(this, HandleGetBomb);
        Quantum.QuantumEvent.Subscribe<Quantum.EventGetBombBySpawn>(this, HandleGetBombBySpawn);
        Quantum.QuantumEvent.Subscribe<Quantum.EventHoldBombDieTime>(this, HandleHoldBombDieTime);

        _phaseTime = gameParameter.Settings.bombExplodeTime.AsFloat;
        _phaseDelay = gameParameter.Settings.restTimeBetweenEachRound.AsFloat;
    }

    private void HandleUpdateStarCount(EventUpdateStarCount callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.player, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                _starCollected = callback.count;
            }
        }
    }
    
    private void HandlePhaseDeath(EventPhaseDeath callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.player, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                _phaseEnd = callback.curPhase;
            }
        }
    }

    private void HandleGetBomb(EventGetBomb callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.player, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                _numberBombKept++;
                // Set once: both the default value and EntityRef.None count as unset, so later
                // pickups keep the first entity.
                if (playerEntityCache == default || playerEntityCache == EntityRef.None)
                {
                    playerEntityCache = callback.player;
                }
            }
        }
    }
    
    private void HandleGetBombBySpawn(EventGetBombBySpawn callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.player, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                _numberBombBySpawn++;
            }
        }
    }

    private void HandleHoldBombDieTime(EventHoldBombDieTime callback)
    {
        if (QuantumGameUpdater.verifyFrame.TryGet<RuntimePlayerDataComp>(callback.player, out var runtimePlayer))
        {
            if (runtimePlayer.UserId == _mainPlayerDataAsset.UserId)
            {
                _bombCountdown = callback.time.AsFloat;
            }
        }
        else if (callback.player == playerEntityCache)
        {
            // Reached only when the runtime data lookup failed, and a cached entity must already
            // exist for the event to count.
            if (playerEntityCache != default && playerEntityCache != EntityRef.None)
            {
                _bombCountdown = callback.time.AsFloat;
            }
        }
    }

    protected override async void LogEventRoundOver(BasicRoundOverData basicRoundOverData)
    {
        // Waits one frame before reading the fields, so values set by handlers later in this frame
        // are included.
        await UniTask.DelayFrame(1);
        _analyticAsset.LogRoundEndHotPotato(basicRoundOverData, _starCollected, _phaseEnd, _numberBombKept, _numberBombBySpawn, _bombCountdown, _phaseTime, _phaseDelay);
    }
}
