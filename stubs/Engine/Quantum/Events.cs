// Stand-in for the game's generated Quantum simulation events (Quantum.EventXxx) with the fields the
// views read; EventBase carries the tick and the game that raised it.
using Photon.Deterministic;

namespace Quantum
{
    /// <summary>A simulation event, published to QuantumEvent subscribers.</summary>
    public abstract class EventBase : IDispatchable
    {
        /// <summary>The frame number at which the event was raised.</summary>
        public int Tick;
        public QuantumGame Game;
    }

    // ---- match flow -------------------------------------------------------------------------------

    /// <summary>The start countdown begins (Loading to Countdown).</summary>
    public sealed class EventBeginTimerStartGame : EventBase { }
    /// <summary>Play begins (Countdown to Playing).</summary>
    public sealed class EventGameStartPlaying : EventBase { }
    /// <summary>The match clock starts with this many seconds of play.</summary>
    public sealed class EventStartGame : EventBase { public FP cdTime; }
    public sealed class EventEnableJoystick : EventBase { }
    /// <summary>The round is over (Playing to GameOver).</summary>
    public sealed class EventGameOver : EventBase { }

    // ---- players ----------------------------------------------------------------------------------

    public sealed class EventOnPlayerWin : EventBase { public EntityRef playerEntity; }
    public sealed class EventOnPlayerLose : EventBase { }
    public sealed class EventOnLocalPlayerWin : EventBase { }
    public sealed class EventOnLocalPlayerLose : EventBase { }
    public sealed class EventPlayerFallOffPlayArea : EventBase { public EntityRef playerEntity; }
    public sealed class EventPlayerRespawn : EventBase { public EntityRef playerEntity; }
    public sealed class EventDeath : EventBase { public PlayerRef playerRef; }
    public sealed class EventOnPlayerReachCheckPoint : EventBase { public EntityRef player; }
    public sealed class EventOnCharacterDance : EventBase { public EntityRef characterRef; }
    public sealed class EventCharacterChangeState : EventBase { public EntityRef entityRef; public CharacterMoveState state; }
    public sealed class EventSFXOnPlayerJump : EventBase { public EntityRef playerEntity; }
    public sealed class EventSFXOnPlayerSlide : EventBase { public EntityRef playerEntity; }
    public sealed class EventSFXOnPlayerSlideLanding : EventBase { public EntityRef playerEntity; }
    public sealed class EventUpdateTargetEliminated : EventBase { public int targetEliminated; }
    public sealed class EventUpdateTargetQualified : EventBase { public int targetQualified; }

    // ---- entities and collisions ------------------------------------------------------------------

    public sealed class EventOnSpawnEntity : EventBase { public EntityRef spawner; }
    public sealed class EventOnEnterArea : EventBase { public EntityRef areaEntity; }
    public sealed class EventOnCollisionEnter : EventBase { public CollisionInfo3D eventInfo; }
    public sealed class EventOnStaticColliderEnable : EventBase { public int staticColliderId; }
    public sealed class EventOnStaticColliderDisable : EventBase { public int staticColliderId; }

    // ---- green light / red light ------------------------------------------------------------------

    public sealed class EventLocalPlayerDoneGameGreenRed : EventBase { public int phaseEnd; public int turnEnd; public QBoolean isKnockOut; }
    public sealed class EventOnGameEndGreenRed : EventBase { public int phaseEnd; public int turnEnd; public QBoolean isKnockOut; }

    // ---- hot potato -------------------------------------------------------------------------------

    public sealed class EventBombAboutToExplode : EventBase { public FP cdTime; }
    public sealed class EventBombExplored : EventBase { public FPVector3 exploredPosition; }
    public sealed class EventExplode : EventBase { }
    public sealed class EventSFXOnPlayerGetBomb : EventBase { public EntityRef playerEntity; }
    public sealed class EventSFXOnPlayerTransferBomb : EventBase { public EntityRef playerEntity; }
    public sealed class EventUpdateStarCount : EventBase { public EntityRef player; public int count; }
    public sealed class EventPhaseDeath : EventBase { public EntityRef player; public int curPhase; }
    public sealed class EventGetBomb : EventBase { public EntityRef player; }
    public sealed class EventGetBombBySpawn : EventBase { public EntityRef player; }
    public sealed class EventHoldBombDieTime : EventBase { public EntityRef player; public FP time; }
    public sealed class EventUpdatePredictedProjectile : EventBase
    {
        public EntityRef entity;
        public int numberOfPoints;
        public FPVector3 firePos;
        public FPVector3 fireVelocity;
    }
    public sealed class EventUpdateWaterCannonProjectile : EventBase
    {
        public EntityRef entity;
        public int numberOfPoints;
        public FPVector3 firePos;
        public FPVector3 fireVelocity;
    }

    // ---- laser dance ------------------------------------------------------------------------------

    public sealed class EventdisplayLaser : EventBase { public EntityRef id; public FPVector3 posLeft; public FPVector3 posRight; }
    public sealed class EventunDisplayLaser : EventBase { public EntityRef id; }
    public sealed class EventdisplaySwipeLaser : EventBase { public EntityRef id; }
    public sealed class EventBombSpawn : EventBase { }
    public sealed class EventLocalDeathByNormalLaser : EventBase { }
    public sealed class EventLocalDeathBySwipeLaser : EventBase { }
    public sealed class EventLocalDeathByFallOutPlatform : EventBase { }
    public sealed class EventLocalBombImpact : EventBase { }

    // ---- capture the flag, tile fall ----------------------------------------------------------------

    public sealed class EventUpdateCaptureProgress : EventBase { public EntityRef entity; public FP progress; }
    public sealed class EventUpdateFlagpoleStage : EventBase { public EntityRef entity; public FlagpoleStage stage; public Team team; }
    public sealed class EventTileFallDataTracking : EventBase { public int curFloor; public int maxFloor; }
}
