// Stand-in for the game's generated Quantum simulation code (Quantum): the runtime config (with the
// game's own fields) and its byte form, the player data sent by a client (RuntimePlayer), the list of
// round players (PlayerData), and the game's commands.
using System;
using System.Text;
using Newtonsoft.Json;
using Photon.Deterministic;

namespace Quantum
{
    /// <summary>What a session starts with: map, simulation config, seed and the game's round data.</summary>
    [Serializable]
    public class RuntimeConfig
    {
        public int Seed;
        public AssetRefMap Map;
        public AssetRefSimulationConfig SimulationConfig;
        public int playerCount;
        public GameDifficulty gameDifficulty;
        public AssetRef characterConfigAssetRef;
        public SystemConfig systemConfig;
        public int currentRound;
        public int maxPlayerThisRound;
        /// <summary>The round's players, humans and bots.</summary>
        public PlayerData[] listPlayerData = new PlayerData[0];

        static readonly JsonSerializerSettings json = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

        public static byte[] ToByteArray(RuntimeConfig config) => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(config, json));

        public static RuntimeConfig FromByteArray(byte[] data) => JsonConvert.DeserializeObject<RuntimeConfig>(Encoding.UTF8.GetString(data), json);
    }

    /// <summary>One player of the round.</summary>
    [Serializable]
    public class PlayerData
    {
        public string UserId;
        public AssetRefSkinDataConfig Skin;
        /// <summary>True for a human, false for a bot.</summary>
        public bool IsPlayer;
        public int BrainLevel;
    }

    /// <summary>The data a client sends for its local player (QuantumGame.SendPlayerData).</summary>
    [Serializable]
    public class RuntimePlayer
    {
        public string UserId;
    }

    public class CommandGameOver : DeterministicCommand { }

    public class CommandWinInstancely : DeterministicCommand { }

    public class CommandSetActiveJumpSlideSystem : DeterministicCommand
    {
        public bool activate;
    }

    public class CommandSkipTimeStart : DeterministicCommand
    {
        public FP timeSetup;
    }

    public class CommandDestroyBot : DeterministicCommand
    {
        public bool isGhostBot;
    }
}
