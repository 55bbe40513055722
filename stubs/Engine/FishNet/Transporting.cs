// Stand-in for FishNet.Transporting (FishNet networking): the transport (a loopback: nothing is sent),
// connection states (local and remote) and their event arguments, channels.
using UnityEngine;

namespace FishNet.Transporting
{
    public enum LocalConnectionState : byte { Stopped, Starting, Started, Stopping }

    public enum Channel : byte { Reliable, Unreliable }

    /// <summary>The state of a client's connection as the server sees it.</summary>
    public enum RemoteConnectionState : byte { Stopped, Started }

    public readonly struct RemoteConnectionStateArgs
    {
        public readonly RemoteConnectionState ConnectionState;
        public readonly int ConnectionId;
        public RemoteConnectionStateArgs(RemoteConnectionState state, int connectionId) { ConnectionState = state; ConnectionId = connectionId; }
    }

    public readonly struct ClientConnectionStateArgs
    {
        public readonly LocalConnectionState ConnectionState;
        public readonly int TransportIndex;
        public ClientConnectionStateArgs(LocalConnectionState state, int transportIndex = 0) { ConnectionState = state; TransportIndex = transportIndex; }
    }

    public readonly struct ServerConnectionStateArgs
    {
        public readonly LocalConnectionState ConnectionState;
        public readonly int TransportIndex;
        public ServerConnectionStateArgs(LocalConnectionState state, int transportIndex = 0) { ConnectionState = state; TransportIndex = transportIndex; }
    }

    /// <summary>The transport: the client's address and the timeout (seconds) after which a silent connection drops.</summary>
    public class Transport : MonoBehaviour
    {
        [SerializeField] string _clientAddress = "localhost";
        [SerializeField] int _timeout = 15;

        public void SetClientAddress(string address) => _clientAddress = address;
        public string GetClientAddress() => _clientAddress;
        public int GetTimeout(bool asServer) => _timeout;
    }
}
