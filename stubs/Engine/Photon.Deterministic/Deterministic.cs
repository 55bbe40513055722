// Stand-in for the Quantum SDK's deterministic core (Photon.Deterministic): commands, game modes,
// input flags, the frame base and the session the views ask about (local players, pause, verified
// frame). The stand-in session runs one shared frame; nothing is predicted or rolled back.
using System;
using System.Collections.Generic;

namespace Photon.Deterministic
{
    /// <summary>A command sent from a client to the simulation.</summary>
    public abstract class DeterministicCommand
    {
    }

    public enum DeterministicGameMode { Local, Multiplayer, Spectating, Replay }

    [Flags]
    public enum DeterministicInputFlags : byte { None = 0, Repeatable = 1 << 0, Command = 1 << 1 }

    public enum DeterministicFrameSerializeMode { Serialize, Blit }

    /// <summary>The base of a simulation frame: its tick number.</summary>
    public abstract class DeterministicFrame
    {
        public int Number { get; internal set; }
    }

    [Serializable]
    public class DeterministicSessionConfig
    {
        /// <summary>Simulation ticks per second.</summary>
        public int UpdateFPS = 60;
    }

    /// <summary>The running session: game mode, local players, pause state and the frames.</summary>
    public class DeterministicSession
    {
        readonly List<int> localPlayers = new List<int>();

        public DeterministicGameMode GameMode { get; internal set; }
        public bool IsLocal => GameMode == DeterministicGameMode.Local;
        public bool IsSpectating => GameMode == DeterministicGameMode.Spectating;
        public bool IsOnline => GameMode == DeterministicGameMode.Multiplayer || GameMode == DeterministicGameMode.Spectating;
        /// <summary>True until the session's first simulated frame.</summary>
        public bool IsPaused { get; internal set; } = true;
        public DeterministicSessionConfig SessionConfig { get; } = new DeterministicSessionConfig();
        public DeterministicFrame FrameVerified { get; internal set; }
        public DeterministicFrame FramePredicted { get; internal set; }
        public IReadOnlyList<int> LocalPlayerIndices => localPlayers;

        public bool IsLocalPlayer(int player) => localPlayers.Contains(player);

        internal void SetLocalPlayers(IEnumerable<int> players)
        {
            localPlayers.Clear();
            localPlayers.AddRange(players);
        }
    }
}
