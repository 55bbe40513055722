// Stand-in for the game's generated Quantum simulation code (Quantum): the enums and the component
// structs the views read, with the fields they read, plus the frame globals. Components are plain
// unmanaged structs held by the frame (see Frame.cs); the stand-in session fills the ones it runs
// (GameStateComp, GameTimingComp, players' PlayerComp/BotControllerComp/RuntimePlayerDataComp/
// CharacterStateComp, ListPlayerEliminatedTrackComp); tests and the host may set any of them.
using System;
using Photon.Deterministic;
using Quantum.Collections;

namespace Quantum
{
    /// <summary>The match state, ordered: the session steps Loading, Countdown, Playing, then Ending, GameEnded, Complete, GameOver, EVENT_GAMEOVER.</summary>
    public enum GameState
    {
        Loading,
        Countdown,
        Playing,
        Ingame,
        PlayUI,
        Maintain,
        GameFinishing,
        Ending,
        EndedWithBoundary,
        GameEnded,
        Complete,
        GameOver,
        EVENT_GAMEOVER,
    }

    public enum GameDifficulty { Easy, Medium, Hard }

    public enum LightType { Green, Red }

    public enum Team { None, TeamA, TeamB }

    public enum FlagpoleStage { Neutral, Captured }

    public enum CharacterMoveState { Normal, Jumping, Sliding, RagdollFall, RagdollLand }

    public enum InputButtonType : byte
    {
        NONE = 0,
        None = NONE,
        Button1 = 1,
        Button2 = 2,
        Button3 = 3,
        SHOOT = 4,
    }

    /// <summary>The frame globals.</summary>
    public struct _globals_
    {
        /// <summary>The players who have qualified (won) this round.</summary>
        public QListPtr<EntityRef> refListWinPlayer;
    }

    // ---- game flow (singletons) ------------------------------------------------------------------

    public struct GameStateComp
    {
        public GameState gameState;
        /// <summary>Seconds left of the start countdown; -1 once playing.</summary>
        public FP countdownStartGame;
    }

    public struct GameTimingComp
    {
        /// <summary>Seconds left of play.</summary>
        public FP timer;
    }

    public struct ListPlayerEliminatedTrackComp
    {
        public QListPtr<QString64> refListEliminatedUserId;
    }

    // ---- players ---------------------------------------------------------------------------------

    public struct PlayerComp
    {
        public PlayerRef playerRef;
    }

    public struct BotControllerComp
    {
    }

    public struct RuntimePlayerDataComp
    {
        public QString64 UserId;
        public AssetRefSkinDataConfig Skin;
    }

    public struct CharacterStateComp
    {
        public CharacterMoveState CharacterMoveState;
    }

    public struct CharacterMovementComp
    {
        public FP Accelaration;
        public FP Drag;
        public FPVector2 movementDirection;
    }

    public struct CharacterFatalityComp
    {
        public QBoolean IsActive;
        public QBoolean IsPlayAnim;
    }

    public struct CharacterEffectGreenRedComp
    {
        public QBoolean isOnTheGround;
    }

    public struct TrackHillAngleComp
    {
        public FP hillAngle;
        public FPVector3 hillFaceDirection;
    }

    public struct OnFootTrackingComp
    {
        public QBoolean IsOnFoot;
    }

    public struct BotMovePathComp
    {
        public QBoolean isShowModel;
    }

    public struct BoolComp
    {
        public QBoolean flag;
    }

    public struct TeamComp
    {
        public Team team;
    }

    public struct EffectSlashComp
    {
        public QBoolean Left;
    }

    public struct EffectOnPlayerComp
    {
        public EntityRef entitySpawnThisFX;
    }

    public struct BearEffectComp
    {
        public QBoolean Punch;
        public QBoolean Left;
    }

    // ---- presence markers ------------------------------------------------------------------------

    public struct BombMarkComp { }
    public struct StarComp { }
    public struct StunComp { }
    public struct WaterCannonAttackFlagComp { }
    public struct CheckPoint { }

    // ---- mini-game logic -------------------------------------------------------------------------

    public struct GreenLightRedLightManagerComp
    {
        public LightType CurrentLightType;
        public int NumPlayerWinGame;
        public int RandomIdleAnim;
        public FP TimeToChangeLight;
        public FP WarningTime;
        public FP RotateTimeOnGreenLightTurnOn;
        public FP TimeToRotateGreenLight;
        public FP GameTime;
    }

    public struct ObstacleRacingGameLogicComp
    {
        public int totalWinPlayerToGameOver;
        public int currentTotalWinPlayerToGameOver;
        public FP timeOut;
    }

    public struct TutorialRacingGameLogicComp
    {
        public FP timeOut;
    }

    public struct GamePhaseComp
    {
        public int totalPlayerNeedToEliminated;
    }

    public struct LaserDanceGameLogic
    {
        public int totalEliminated;
    }

    public struct LaserDancePlatform
    {
        public FP curRotateSpeed;
    }

    public struct TimeForLaserDance
    {
        public int currentPhase;
        public FP currentTime;
        public FP timeLimit;
    }

    public struct TeamPointComp
    {
        public int TeamAPoint;
        public int TeamBPoint;
    }

    // ---- physics -----------------------------------------------------------------------------------

    public struct PhysicsBody3D
    {
        public FPVector3 Velocity;
        public FP Drag;
    }

    public struct PhysicsCollider3D
    {
        public AssetRefPhysicsMaterial Material;
    }

    /// <summary>The frame's physics settings.</summary>
    public struct PhysicsSceneSettings
    {
        public FPVector3 Gravity;
    }

    /// <summary>The two entities of a collision.</summary>
    public struct CollisionInfo3D
    {
        public EntityRef Entity;
        public EntityRef Other;
    }
}
