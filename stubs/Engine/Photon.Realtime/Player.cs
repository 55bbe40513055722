// Stand-in for Photon.Realtime.Player (Photon Realtime): a player in a room as one client sees it. A
// client keeps one Player object per actor while it is in the room; its LocalPlayer is the same
// object as its own entry in Room.Players.
namespace Photon.Realtime
{
    /// <summary>A player in the client's room, or the client's own player.</summary>
    public class Player
    {
        internal Room RoomReference;

        internal Player(int actorNumber, string userId, string nickName, bool isLocal)
        {
            ActorNumber = actorNumber;
            UserId = userId;
            NickName = nickName;
            IsLocal = isLocal;
        }

        /// <summary>The player's number in its room; -1 out of a room.</summary>
        public int ActorNumber { get; internal set; }

        /// <summary>The player's user id: always known for the local player, for others only when the room publishes user ids.</summary>
        public string UserId { get; internal set; }

        public string NickName { get; internal set; }

        /// <summary>True for the client's own player.</summary>
        public bool IsLocal { get; }

        /// <summary>True while the player has dropped and may still rejoin.</summary>
        public bool IsInactive { get; internal set; }

        /// <summary>True when this player is its room's master client.</summary>
        public bool IsMasterClient => RoomReference != null && RoomReference.MasterClientId == ActorNumber;

        public override string ToString() => $"#{ActorNumber} '{NickName}' ({UserId})";
    }
}
