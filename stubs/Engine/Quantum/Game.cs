// Stand-in for the Quantum SDK's running game and the game server's match (Quantum.QuantumGame, and
// the global QuantumRunner that PhotonManager starts). A session runs on the engine's frame loop
// (StandIn.Player.Schedule): it ticks the simulation at SessionConfig.UpdateFPS, polls the local
// players' input (which moves their entities, Input.cs), takes queued commands, steps the match Loading → Countdown → Playing (turning
// green-light/red-light's light on a plain schedule) and
// then through the end states the views wait for (Ending, GameEnded, Complete, GameOver, EVENT_GAMEOVER) with plain durations
// and raises the matching events, and calls OnUpdateView on every enabled
// QuantumCallbacks each engine frame. The host and tests may set any component (Frame.Set,
// SetSingleton), raise any event (QuantumGame.Raise), enter any state (QuantumGame.EnterState), give other
// end states (QuantumGame.EndStates) or stop the stepping (QuantumGame.AutoStep).
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Deterministic;
using Quantum;
using UnityEngine;

namespace Quantum
{
    public sealed unsafe partial class QuantumGame : IDisposable
    {
        public sealed class FramesContainer
        {
            public Frame Verified { get; internal set; }
            public Frame Predicted { get; internal set; }
            public Frame PredictedPrevious { get; internal set; }
        }

        public sealed class ConfigurationsContainer
        {
            public RuntimeConfig Runtime { get; internal set; }
            public SimulationConfig Simulation { get; internal set; }
        }

        /// <summary>A command as the session received it.</summary>
        public readonly struct ReceivedCommand
        {
            public readonly int Player;
            public readonly int Frame;
            public readonly DeterministicCommand Command;
            public ReceivedCommand(int player, int frame, DeterministicCommand command) { Player = player; Frame = frame; Command = command; }
        }

        /// <summary>Stand-in host API: makes the view object of an entity (player entities and CreateView); null makes none.</summary>
        public static Func<QuantumGame, EntityRef, EntityView> EntityViewFactory;

        // ---- stand-in settings (the host and tests may change them while the game runs) -------------

        /// <summary>Seconds in Loading, Countdown and Playing before the next state.</summary>
        public float LoadingSeconds = 1f, CountdownSeconds = 3f, PlayingSeconds = 10f;
        /// <summary>Seconds of each green and red light of green-light/red-light while it plays.</summary>
        const float GreenSeconds = 3f, RedSeconds = 2f;
        /// <summary>Seconds in each end state but the last.</summary>
        public float EndStateSeconds = 0.1f;

        /// <summary>The states a round ends through, in order, once Playing is over (the host may set others, e.g. a tutorial's).</summary>
        public GameState[] EndStates = { GameState.Ending, GameState.GameEnded, GameState.Complete, GameState.GameOver, GameState.EVENT_GAMEOVER };
        /// <summary>While false, the match state and its timers stay as set.</summary>
        public bool AutoStep = true;
        /// <summary>Whether the local player qualifies when the round ends.</summary>
        public bool LocalPlayerWins = LocalPlayerWinsByDefault;
        /// <summary>Stand-in host API: LocalPlayerWins of the sessions started from now on.</summary>
        public static bool LocalPlayerWinsByDefault = true;
        /// <summary>How many players qualify at the round's end; below zero, half of them (at least one).</summary>
        public int QualifyCount = -1;

        readonly List<(int player, DeterministicCommand command)> pending = new List<(int, DeterministicCommand)>();
        readonly List<ReceivedCommand> received = new List<ReceivedCommand>();
        readonly Dictionary<int, RuntimePlayer> playerData = new Dictionary<int, RuntimePlayer>();
        readonly Dictionary<EntityRef, EntityView> views = new Dictionary<EntityRef, EntityView>();
        readonly int[] localPlayers;
        readonly byte[] startFrameData;
        float accumulated, stateSeconds;
        GameState lastState;
        bool started, disposed, remoteLinked;
        EntityRef gameEntity;

        internal QuantumGame(RuntimeConfig runtimeConfig, DeterministicGameMode mode, int localPlayerCount, byte[] frameData, int initialFrame,
            float loadingSeconds, float countdownSeconds, float playingSeconds, bool autoStep)
        {
            LoadingSeconds = loadingSeconds;
            CountdownSeconds = countdownSeconds;
            PlayingSeconds = playingSeconds;
            AutoStep = autoStep;
            runtimeConfig ??= new RuntimeConfig();
            var simulation = UnityDB.FindAsset<SimulationConfig>(runtimeConfig.SimulationConfig.Id) ?? new SimulationConfig();
            Configurations = new ConfigurationsContainer { Runtime = runtimeConfig, Simulation = simulation };
            Session = new DeterministicSession { GameMode = mode };
            if (mode == DeterministicGameMode.Spectating) localPlayerCount = 0;
            localPlayers = Enumerable.Range(0, Math.Max(0, localPlayerCount)).ToArray();
            Session.SetLocalPlayers(localPlayers);
            var frame = new Frame(runtimeConfig, simulation, Session.SessionConfig) { Number = initialFrame };
            Frames = new FramesContainer { Verified = frame, Predicted = frame, PredictedPrevious = frame };
            Session.FrameVerified = frame;
            Session.FramePredicted = frame;
            startFrameData = frameData;
            if (frameData != null && frameData.Length > 0) { frame.Deserialize(frameData); if (initialFrame > 0) frame.Number = initialFrame; }
            else SetUpMatch(frame);
            lastState = State;
            // A rejoined session's round goes on from the time its frame holds.
            if (lastState == GameState.Playing && frame.TryGetSingleton(out GameTimingComp timing)) stateSeconds = Math.Max(0f, PlayingSeconds - timing.timer.AsFloat);
        }

        public FramesContainer Frames { get; }
        public ConfigurationsContainer Configurations { get; }
        public DeterministicSession Session { get; }

        /// <summary>Commands received so far, in order (stand-in host API).</summary>
        public IReadOnlyList<ReceivedCommand> ReceivedCommands => received;
        /// <summary>The player data the local client sent, by player (stand-in host API).</summary>
        public IReadOnlyDictionary<int, RuntimePlayer> PlayerData => playerData;
        /// <summary>The prediction area last set.</summary>
        public FPVector3 PredictionAreaPosition { get; private set; }
        public FP PredictionAreaRadius { get; private set; }

        public int[] GetLocalPlayers() => (int[])localPlayers.Clone();

        /// <summary>Links the player to the entity of data.UserId (or makes one); the other humans become remote players.</summary>
        public void SendPlayerData(int player, RuntimePlayer data)
        {
            if (data == null) return;
            playerData[player] = data;
            var f = Frames.Verified;
            var entity = FindPlayerEntity(data.UserId);
            if (!f.Exists(entity))
            {
                entity = CreatePlayerEntity(f, new PlayerData { UserId = data.UserId, IsPlayer = true });
                if (started) CreateView(entity);
            }
            var others = f.Filter<PlayerComp>();
            while (others.NextUnsafe(out var other, out var comp))
                if (other != entity && comp->playerRef == player) f.Remove<PlayerComp>(other);
            f.Set(entity, new PlayerComp { playerRef = player });
            if (Session.IsLocalPlayer(player)) LinkRemoteHumans(f);
        }

        public void SendCommand(DeterministicCommand command) => SendCommand(localPlayers.Length > 0 ? localPlayers[0] : 0, command);

        public void SendCommand(int player, DeterministicCommand command)
        {
            if (command != null) pending.Add((player, command));
        }

        public void SetPredictionArea(FPVector3 position, FP radius)
        {
            PredictionAreaPosition = position;
            PredictionAreaRadius = radius;
        }

        // ---- match ------------------------------------------------------------------------------------

        /// <summary>The match state of the frame's GameStateComp.</summary>
        public GameState State => Frames.Verified.TryGetSingleton(out GameStateComp s) ? s.gameState : GameState.Loading;

        /// <summary>Seconds spent in the current state.</summary>
        public float StateSeconds => stateSeconds;

        /// <summary>Publishes a simulation event to the QuantumEvent subscribers now (stand-in host API).</summary>
        public void Raise(EventBase e)
        {
            e.Game = this;
            e.Tick = Frames.Verified.Number;
            QuantumEvent.Dispatcher.Publish(e);
        }

        /// <summary>
        /// Sets the match state and raises its events: Countdown raises EventBeginTimerStartGame; Playing
        /// raises EventGameStartPlaying and EventStartGame; the first end state (Ending or later) settles
        /// the round first (qualified players: EventOnPlayerWin, EventOnLocalPlayerWin; the others:
        /// EventOnPlayerLose, EventOnLocalPlayerLose); GameOver raises EventGameOver.
        /// </summary>
        public void EnterState(GameState state)
        {
            var f = Frames.Verified;
            if (state >= GameState.Ending) SettleRound();
            var comp = new GameStateComp { gameState = state, countdownStartGame = FP.FromFloat_UNSAFE(CountdownSeconds) };
            if (state >= GameState.Playing) comp.countdownStartGame = -1;
            f.SetSingleton(comp);
            if (state == GameState.Playing) SetTimer(PlayingSeconds);
            lastState = state;
            stateSeconds = 0;
            switch (state)
            {
                case GameState.Countdown:
                    if (f.TryGetSingleton(out ObstacleRacingGameLogicComp race)) Raise(new EventUpdateTargetQualified { targetQualified = race.totalWinPlayerToGameOver });
                    Raise(new EventBeginTimerStartGame());
                    break;
                case GameState.Playing:
                    Raise(new EventGameStartPlaying());
                    Raise(new EventStartGame { cdTime = FP.FromFloat_UNSAFE(PlayingSeconds) });
                    break;
                case GameState.GameOver:
                    Raise(new EventGameOver());
                    break;
            }
        }

        /// <summary>The local player qualifies now: EventOnPlayerWin and EventOnLocalPlayerWin.</summary>
        public void WinLocalPlayer()
        {
            var entity = LocalPlayerEntity();
            if (Frames.Verified.Exists(entity) && !IsSettled(entity)) Qualify(entity, true);
        }

        /// <summary>The entity whose PlayerComp is the player, or none.</summary>
        public EntityRef GetPlayerEntity(int player)
        {
            var filter = Frames.Verified.Filter<PlayerComp>();
            while (filter.Next(out var entity, out var comp))
                if (comp.playerRef == player) return entity;
            return default;
        }

        /// <summary>Makes the entity's view with EntityViewFactory (stand-in host API); null when there is no factory.</summary>
        public EntityView CreateView(EntityRef entity)
        {
            if (views.TryGetValue(entity, out var existing) && existing != null) return existing;
            var view = EntityViewFactory?.Invoke(this, entity);
            if (view == null) return null;
            view.EntityRef = entity;
            views[entity] = view;
            view.OnEntityInstantiated?.Invoke(this);
            return view;
        }

        /// <summary>The views the game made, by entity.</summary>
        public IReadOnlyDictionary<EntityRef, EntityView> Views => views;

        // ---- the loop -----------------------------------------------------------------------------------

        /// <summary>One engine frame: OnGameStart the first time, the due simulation ticks, then OnUpdateView.</summary>
        internal void Update(float deltaSeconds)
        {
            if (disposed) return;
            if (!started)
            {
                started = true;
                foreach (var c in QuantumCallbacks.Active()) Guard(() => c.OnGameStart(this));
                if (startFrameData != null) foreach (var c in QuantumCallbacks.Active()) Guard(() => c.OnGameResync(this));
                foreach (var entity in PlayerEntities()) CreateView(entity);
            }
            float step = 1f / Math.Max(1, Session.SessionConfig.UpdateFPS);
            accumulated += deltaSeconds;
            while (accumulated >= step && !disposed)
            {
                accumulated -= step;
                Tick(step);
            }
            if (disposed) return;
            MoveViews(deltaSeconds);
            foreach (var c in QuantumCallbacks.Active()) Guard(() => c.OnUpdateView(this));
        }

        void Tick(float step)
        {
            var f = Frames.Verified;
            f.Number++;
            Session.IsPaused = false;

            var commands = pending.ToArray();
            pending.Clear();
            foreach (var (player, command) in commands)
            {
                received.Add(new ReceivedCommand(player, f.Number, command));
                Apply(command);
            }

            foreach (var player in localPlayers) PollInput(player);

            var state = State;
            if (state != lastState) { lastState = state; stateSeconds = 0; }
            if (!AutoStep) return;
            stateSeconds += step;
            switch (state)
            {
                case GameState.Loading:
                    if (stateSeconds >= LoadingSeconds) EnterState(GameState.Countdown);
                    break;
                case GameState.Countdown:
                    SetCountdown(CountdownSeconds - stateSeconds);
                    if (stateSeconds >= CountdownSeconds) EnterState(GameState.Playing);
                    break;
                case GameState.Playing:
                    SetTimer(PlayingSeconds - stateSeconds);
                    SetLight(PlayingSeconds - stateSeconds);
                    if (stateSeconds >= PlayingSeconds) EnterState(EndStates[0]);
                    break;
                default:
                    int next = Array.IndexOf(EndStates, state) + 1;
                    if (next > 0 && next < EndStates.Length && stateSeconds >= EndStateSeconds) EnterState(EndStates[next]);
                    break;
            }
        }

        void Apply(DeterministicCommand command)
        {
            switch (command)
            {
                case CommandGameOver _:
                    if (State < GameState.Ending) EnterState(GameState.Ending);
                    break;
                case CommandWinInstancely _:
                    WinLocalPlayer();
                    break;
                case CommandSkipTimeStart skip:
                    float left = Math.Max(0f, skip.timeSetup.AsFloat);
                    if (State == GameState.Loading) EnterState(GameState.Countdown);
                    if (State == GameState.Countdown && CountdownSeconds - stateSeconds > left)
                    {
                        stateSeconds = Math.Max(0f, CountdownSeconds - left);
                        SetCountdown(left);
                    }
                    break;
            }
        }

        partial void PollInputFor(CallbackPollInput callback);
        partial void MoveViews(float deltaSeconds);

        void PollInput(int player)
        {
            var callback = new CallbackPollInput(this, player);
            QuantumCallback.Dispatcher.Publish(callback);
            PollInputFor(callback);
        }

        void SetCountdown(float seconds)
        {
            var p = Frames.Verified.Unsafe.TryGetPointerSingleton<GameStateComp>(out var s) ? s : null;
            if (p != null) p->countdownStartGame = FP.FromFloat_UNSAFE(Math.Max(0f, seconds));
        }

        /// <summary>Green-light/red-light's manager: its clock (the seconds left), and its light green for GreenSeconds, then red for RedSeconds, over again.</summary>
        void SetLight(float seconds)
        {
            if (!Frames.Verified.Unsafe.TryGetPointerSingleton<GreenLightRedLightManagerComp>(out var manager)) return;
            manager->CurrentLightType = stateSeconds % (GreenSeconds + RedSeconds) < GreenSeconds ? LightType.Green : LightType.Red;
            manager->GameTime = FP.FromFloat_UNSAFE(Math.Max(0f, seconds));
        }

        void SetTimer(float seconds)
        {
            var f = Frames.Verified;
            if (!f.Exists(gameEntity)) gameEntity = f.GetSingletonEntityRef<GameStateComp>();
            if (!f.Exists(gameEntity)) gameEntity = f.Create();
            f.Set(gameEntity, new GameTimingComp { timer = FP.FromFloat_UNSAFE(Math.Max(0f, seconds)) });
        }

        // ---- players and the round's end --------------------------------------------------------------

        void SetUpMatch(Frame f)
        {
            f.Global->refListWinPlayer = f.AllocateList<EntityRef>();
            gameEntity = f.Create();
            f.Set(gameEntity, new GameStateComp { gameState = GameState.Loading, countdownStartGame = FP.FromFloat_UNSAFE(CountdownSeconds) });
            f.Set(gameEntity, new GameTimingComp { timer = FP.FromFloat_UNSAFE(PlayingSeconds) });
            f.Set(gameEntity, new ListPlayerEliminatedTrackComp { refListEliminatedUserId = f.AllocateList<QString64>() });
            foreach (var data in Configurations.Runtime.listPlayerData ?? new PlayerData[0])
                if (data != null) CreatePlayerEntity(f, data);
            // The round's qualify target, as a race's logic holds it.
            int quota = Quota;
            f.Set(gameEntity, new ObstacleRacingGameLogicComp { totalWinPlayerToGameOver = quota, currentTotalWinPlayerToGameOver = quota });
            f.Set(gameEntity, new GreenLightRedLightManagerComp { CurrentLightType = LightType.Green, NumPlayerWinGame = quota, GameTime = FP.FromFloat_UNSAFE(PlayingSeconds) });
        }

        /// <summary>How many players qualify at the round's end: QualifyCount, or half of them (at least one).</summary>
        int Quota => QualifyCount >= 0 ? QualifyCount : Math.Max(1, PlayerEntities().Count / 2);

        static EntityRef CreatePlayerEntity(Frame f, PlayerData data)
        {
            var e = f.Create();
            f.Set(e, new RuntimePlayerDataComp { UserId = new QString64(data.UserId), Skin = data.Skin });
            f.Set(e, new CharacterStateComp { CharacterMoveState = CharacterMoveState.Normal });
            f.Set(e, new CharacterMovementComp());
            f.Set(e, new PhysicsBody3D());
            if (!data.IsPlayer) f.Set(e, new BotControllerComp());
            return e;
        }

        /// <summary>Humans not linked by SendPlayerData get remote player slots after the local ones.</summary>
        void LinkRemoteHumans(Frame f)
        {
            if (remoteLinked) return;
            remoteLinked = true;
            int next = localPlayers.Length;
            foreach (var e in PlayerEntities())
                if (!f.Has<PlayerComp>(e) && !f.Has<BotControllerComp>(e))
                    f.Set(e, new PlayerComp { playerRef = next++ });
        }

        /// <summary>The entities with runtime player data, in creation order.</summary>
        public List<EntityRef> PlayerEntities()
        {
            var list = new List<EntityRef>();
            var filter = Frames.Verified.Filter<RuntimePlayerDataComp>();
            while (filter.Next(out var e, out _)) list.Add(e);
            return list;
        }

        EntityRef FindPlayerEntity(string userId)
        {
            var filter = Frames.Verified.Filter<RuntimePlayerDataComp>();
            while (filter.Next(out var e, out var data))
                if ((string)data.UserId == (userId ?? "")) return e;
            return default;
        }

        EntityRef LocalPlayerEntity()
        {
            foreach (var player in localPlayers)
            {
                var e = GetPlayerEntity(player);
                if (Frames.Verified.Exists(e)) return e;
            }
            return default;
        }

        QList<EntityRef> Winners => Frames.Verified.TryResolveList(Frames.Verified.Global->refListWinPlayer, out var l) ? l : default;

        QList<QString64> Eliminated
        {
            get
            {
                var f = Frames.Verified;
                return f.TryGetSingleton(out ListPlayerEliminatedTrackComp t) && f.TryResolveList(t.refListEliminatedUserId, out var l) ? l : default;
            }
        }

        bool IsSettled(EntityRef e) =>
            Winners.Contains(e) || (Frames.Verified.TryGet(e, out RuntimePlayerDataComp d) && Eliminated.Contains(d.UserId));

        void Qualify(EntityRef e, bool local)
        {
            var winners = Winners;
            if (winners.IsValid) winners.Add(e);
            Raise(new EventOnPlayerWin { playerEntity = e });
            if (local) Raise(new EventOnLocalPlayerWin());
        }

        void Eliminate(EntityRef e, bool local)
        {
            var eliminated = Eliminated;
            if (eliminated.IsValid && Frames.Verified.TryGet(e, out RuntimePlayerDataComp d)) eliminated.Add(d.UserId);
            Raise(new EventOnPlayerLose());
            if (local) Raise(new EventOnLocalPlayerLose());
        }

        void SettleRound()
        {
            var local = LocalPlayerEntity();
            var open = PlayerEntities().Where(e => !IsSettled(e)).ToList();
            int quota = Quota;
            int qualified = Winners.Count;
            var order = open.OrderBy(e => e == local ? (LocalPlayerWins ? 0 : 2) : 1).ToList();
            foreach (var e in order)
            {
                bool isLocal = e == local;
                bool wins = isLocal ? LocalPlayerWins : qualified < quota;
                if (wins) { Qualify(e, isLocal); qualified++; }
                else Eliminate(e, isLocal);
            }
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            foreach (var view in views.Values)
                if (view != null)
                {
                    Guard(() => view.OnEntityDestroyed?.Invoke(this));
                    UnityEngine.Object.Destroy(view.gameObject);
                }
            views.Clear();
            Frames.Verified.Dispose();
        }
    }
}

/// <summary>Runs a QuantumGame on the frame loop; PhotonManager starts one with StartGame.</summary>
public sealed class QuantumRunner : MonoBehaviour
{
    static readonly List<QuantumRunner> runners = new List<QuantumRunner>();

    /// <summary>What a session starts with.</summary>
    public sealed class StartParameters
    {
        public RuntimeConfig RuntimeConfig;
        public DeterministicGameMode GameMode = DeterministicGameMode.Local;
        /// <summary>Players of this client (0 when spectating).</summary>
        public int LocalPlayerCount = 1;
        public int PlayerCount;
        /// <summary>A snapshot from Frame.Serialize to resume from, and its frame number.</summary>
        public byte[] FrameData;
        public int InitialFrame;
        /// <summary>Stand-in: seconds of Loading, Countdown and Playing.</summary>
        public float LoadingSeconds = 1f, CountdownSeconds = 3f, PlayingSeconds = 10f;
        /// <summary>Stand-in: whether the match steps by itself.</summary>
        public bool AutoStep = true;
    }

    bool stopped;

    /// <summary>The running runner, or null.</summary>
    public static QuantumRunner Default
    {
        get
        {
            runners.RemoveAll(r => r == null || r.stopped);
            return runners.Count > 0 ? runners[0] : null;
        }
    }

    public string Id { get; private set; }
    public QuantumGame Game { get; private set; }
    public DeterministicSession Session => Game?.Session;

    /// <summary>Starts a session on the frame loop; a client runs one session, so one it left running (before a rejoin) ends first.</summary>
    public static QuantumRunner StartGame(string clientId, StartParameters param)
    {
        param ??= new StartParameters();
        foreach (var left in runners.ToArray())
            if (left != null && left.Id == clientId) left.Shutdown();
        var go = new GameObject("QuantumRunner");
        DontDestroyOnLoad(go);
        var runner = go.AddComponent<QuantumRunner>();
        runner.Id = clientId;
        var config = param.RuntimeConfig ?? new RuntimeConfig();
        if (param.PlayerCount > 0 && config.playerCount == 0) config.playerCount = param.PlayerCount;
        runner.Game = new QuantumGame(config, param.GameMode, param.LocalPlayerCount, param.FrameData, param.InitialFrame,
            param.LoadingSeconds, param.CountdownSeconds, param.PlayingSeconds, param.AutoStep);
        runners.Add(runner);
        StandIn.Player.Schedule(() =>
        {
            if (runner.stopped || runner == null) return false;
            try { runner.Game.Update(Time.deltaTime); }
            catch (Exception e) { Debug.LogException(e); }
            return !runner.stopped;
        });
        return runner;
    }

    /// <summary>Stops this runner's session and destroys its object.</summary>
    public void Shutdown(bool immediate = false)
    {
        if (stopped) return;
        stopped = true;
        runners.Remove(this);
        Game?.Dispose();
        if (this == null) return;
        if (immediate) DestroyImmediate(gameObject); else Destroy(gameObject);
    }

    /// <summary>Stops every running session.</summary>
    public static void ShutdownAll(bool immediate = false)
    {
        foreach (var runner in runners.ToArray())
            if (!ReferenceEquals(runner, null)) runner.Shutdown(immediate);
        runners.Clear();
    }
}
