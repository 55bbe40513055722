// Stand-in for Photon Realtime's callback interfaces (IConnectionCallbacks, IMatchmakingCallbacks,
// IInRoomCallbacks, IOnEventCallback): what a LoadBalancingClient calls on its callback targets
// (AddCallbackTarget), on the frame loop. Only the callbacks the game's PhotonManager takes.
using ExitGames.Client.Photon;

namespace Photon.Realtime
{
    /// <summary>The connection's callbacks.</summary>
    public interface IConnectionCallbacks
    {
        /// <summary>Connected to a region (CloudRegion), out of any room: after connecting, and again after leaving a room.</summary>
        void OnConnectedToMaster();

        /// <summary>The connection ended, or could not be made.</summary>
        void OnDisconnected(DisconnectCause cause);
    }

    /// <summary>The callbacks of joining and leaving rooms.</summary>
    public interface IMatchmakingCallbacks
    {
        /// <summary>A join, create or rejoin failed; the client is back on the master server.</summary>
        void OnJoinRoomFailed(short returnCode, string message);

        /// <summary>The client left its room; OnConnectedToMaster follows.</summary>
        void OnLeftRoom();
    }

    /// <summary>The news of the room the client is in.</summary>
    public interface IInRoomCallbacks
    {
        /// <summary>A player left the room, or dropped and became inactive (IsInactive).</summary>
        void OnPlayerLeftRoom(Player otherPlayer);

        /// <summary>Room properties changed; the table holds the changed keys only.</summary>
        void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged);

        /// <summary>Another player became the master client.</summary>
        void OnMasterClientSwitched(Player newMasterClient);
    }

    /// <summary>Events raised in the room.</summary>
    public interface IOnEventCallback
    {
        void OnEvent(EventData photonEvent);
    }
}
