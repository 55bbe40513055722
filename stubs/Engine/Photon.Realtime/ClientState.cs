// Stand-in for Photon.Realtime.ClientState (Photon Realtime): the steps of a LoadBalancingClient's
// connection, as the stand-in client goes through them.
namespace Photon.Realtime
{
    /// <summary>Where a client's connection stands.</summary>
    public enum ClientState
    {
        /// <summary>Never connected yet.</summary>
        PeerCreated,
        ConnectingToMasterServer,
        /// <summary>Connected to a region, not in a room: rooms can be joined.</summary>
        ConnectedToMasterServer,
        /// <summary>Reconnecting straight into the room it lost (ReconnectAndRejoin).</summary>
        ConnectingToGameServer,
        Joining,
        /// <summary>In a room.</summary>
        Joined,
        Leaving,
        Disconnecting,
        Disconnected,
    }
}
