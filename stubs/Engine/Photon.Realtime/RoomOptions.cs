// Stand-in for Photon.Realtime's RoomOptions, EnterRoomParams and AppSettings (Photon Realtime): what a
// room is created with, the arguments of a join, and the region a connection asks for.
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
    /// <summary>The settings a room is created with; a join into an existing room ignores them.</summary>
    public class RoomOptions
    {
        /// <summary>Most active players at once; 0 is no limit.</summary>
        public int MaxPlayers;
        public bool IsVisible = true;
        public bool IsOpen = true;
        /// <summary>When set, every player sees the others' UserId; otherwise only its own.</summary>
        public bool PublishUserId;
        /// <summary>Milliseconds a dropped player stays in the room, inactive, able to rejoin; -1 forever, 0 not at all.</summary>
        public int PlayerTtl;
        /// <summary>Milliseconds the room lives on once no player in it is active.</summary>
        public int EmptyRoomTtl;
        /// <summary>The room's first properties.</summary>
        public Hashtable CustomRoomProperties;
    }

    /// <summary>The room to join, and the options it is created with when it does not exist.</summary>
    public class EnterRoomParams
    {
        public string RoomName;
        public RoomOptions RoomOptions;
    }

    /// <summary>Connection settings.</summary>
    public class AppSettings
    {
        /// <summary>The region to connect to; null or empty is the best region.</summary>
        public string FixedRegion;
    }
}
