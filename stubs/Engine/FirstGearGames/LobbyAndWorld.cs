// Stand-in for FirstGearGames' LobbyAndWorld add-on for FishNet: the per-client instance and a room's
// details, as the game's own lobby network uses them.
using System.Collections.Generic;
using FishNet.Object;

namespace FirstGearGames.LobbyAndWorld.Clients
{
    /// <summary>A client's own networked object in the lobby (found by its Owner).</summary>
    public class ClientInstance : NetworkBehaviour { }
}

namespace FirstGearGames.LobbyAndWorld.Lobbies.JoinCreateRoomCanvases
{
    /// <summary>A lobby room: its settings and members.</summary>
    public class RoomDetails
    {
        public string Name;
        public string Password;
        public int MaxPlayers;
        public bool IsStarted;
        public bool IsPassworded;
        public bool LockOnStart;

        /// <summary>The members' objects (their ClientInstances').</summary>
        public readonly List<NetworkObject> Members = new List<NetworkObject>();

        public RoomDetails() { }

        public RoomDetails(string name, string password, bool lockOnStart, int maxPlayers)
        {
            Name = name;
            Password = password;
            IsPassworded = !string.IsNullOrEmpty(password);
            LockOnStart = lockOnStart;
            MaxPlayers = maxPlayers;
        }

        public bool IsFull => MaxPlayers > 0 && Members.Count >= MaxPlayers;
    }
}
