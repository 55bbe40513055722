// Stand-in for Photon.Realtime.DisconnectCause (Photon Realtime): why a client's connection ended,
// as OnDisconnected reports it.
namespace Photon.Realtime
{
    /// <summary>Why a connection ended.</summary>
    public enum DisconnectCause
    {
        None,
        /// <summary>The cloud could not be reached (StandIn.PhotonCloud.Reachable is false).</summary>
        ExceptionOnConnect,
        /// <summary>The client heard nothing from the server for too long: a lost network.</summary>
        ClientTimeout,
        /// <summary>The server ended the connection on purpose.</summary>
        DisconnectByServerLogic,
        /// <summary>The server ended the connection for no reason it gave.</summary>
        DisconnectByServerReasonUnknown,
        /// <summary>The client called Disconnect.</summary>
        DisconnectByClientLogic,
    }
}
