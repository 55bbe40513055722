// Stand-in for FishNet's NetworkObject, NetworkBehaviour and NetworkConnection (FishNet networking):
// a spawned object's id, owner and server/client state; the callbacks its behaviours override; the
// connection of a client (the local one in host mode).
using FishNet.Managing;
using FishNet.Managing.Timing;
using UnityEngine;

namespace FishNet.Connection
{
    public class NetworkConnection
    {
        internal static readonly NetworkConnection Empty = new NetworkConnection(-1, null);
        readonly NetworkManager manager;

        internal NetworkConnection(int clientId, NetworkManager manager)
        {
            ClientId = clientId;
            this.manager = manager;
        }

        /// <summary>The client's id; -1 for no client.</summary>
        public int ClientId { get; }

        public bool IsValid => ClientId >= 0;

        /// <summary>True for the connection of this process's client while it is (or was last) connected.</summary>
        public bool IsLocalClient => IsValid && manager is not null && manager.client is not null && manager.client.Connection == this;

        /// <summary>Who the client signed in as (the game's authenticator; StandIn.FishNetHost.UserId/UserName).</summary>
        public string UserId { get; internal set; }
        public string UserName { get; internal set; }

        public override string ToString() => $"Id [{ClientId}] User [{UserName}]";
    }
}

namespace FishNet.Object
{
    using FishNet.Connection;

    /// <summary>Marks a networked object; spawned by the ServerManager (or with the scene when the server starts).</summary>
    public sealed class NetworkObject : MonoBehaviour
    {
        internal NetworkManager manager;
        internal NetworkBehaviour[] behaviours = new NetworkBehaviour[0];
        internal bool serverUp, clientUp, sceneObject;

        /// <summary>The id the server gave it; -1 before it was spawned.</summary>
        public int ObjectId { get; internal set; } = -1;

        /// <summary>The owning connection; an invalid one (ClientId -1) when no one owns it.</summary>
        public NetworkConnection Owner { get; internal set; } = NetworkConnection.Empty;

        public bool IsSpawned => serverUp || clientUp;

        /// <summary>Destroyed while spawned: it is despawned (its behaviours hear OnStopClient and OnStopServer).</summary>
        void OnDestroy()
        {
            if (manager != null) manager.Forget(this);
        }
    }

    /// <summary>A script of a networked object; the callbacks run when the object is spawned and despawned.</summary>
    public abstract class NetworkBehaviour : MonoBehaviour
    {
        NetworkObject networkObject;

        /// <summary>The object's NetworkObject (on it or a parent); kept once found, so OnDestroy still sees its owner.</summary>
        public NetworkObject NetworkObject => networkObject is not null ? networkObject : networkObject = GetComponentInParent<NetworkObject>(true);

        /// <summary>The manager that spawned it (kept after that manager is destroyed, as Unity keeps a destroyed object's fields), else the live one.</summary>
        public NetworkManager NetworkManager
        {
            get
            {
                var nob = NetworkObject;
                return nob is not null && nob.manager is not null ? nob.manager : InstanceFinder.NetworkManager;
            }
        }

        public TimeManager TimeManager => NetworkManager is { } m ? m.TimeManager : null;
        public ClientManager ClientManager => NetworkManager is { } m ? m.ClientManager : null;
        public ServerManager ServerManager => NetworkManager is { } m ? m.ServerManager : null;

        public NetworkConnection Owner => NetworkObject is { } nob ? nob.Owner : NetworkConnection.Empty;

        /// <summary>Spawned on the server (from before OnStartServer to after OnStopServer).</summary>
        public bool IsServer => NetworkObject is { } nob && nob.serverUp;

        /// <summary>Started on the client (from before OnStartClient to after OnStopClient).</summary>
        public bool IsClient => NetworkObject is { } nob && nob.clientUp;

        public bool IsServerOnly => IsServer && !IsClient;
        public bool IsOwner => IsClient && Owner.IsLocalClient;

        public virtual void Awake() { }
        protected virtual void OnValidate() { }

        public virtual void OnStartNetwork() { }
        public virtual void OnStopNetwork() { }
        public virtual void OnStartServer() { }
        public virtual void OnStopServer() { }
        public virtual void OnStartClient() { }
        public virtual void OnStopClient() { }
    }

    // [Server] and [Client] are markers: the methods run when called; the RPC and prediction attributes
    // are routed by the weaver's stand-in (FishNet.Managing.Weaver).
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class ServerAttribute : System.Attribute { public Managing.Logging.LoggingType Logging = Managing.Logging.LoggingType.Warning; }

    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class ClientAttribute : System.Attribute
    {
        public Managing.Logging.LoggingType Logging = Managing.Logging.LoggingType.Warning;
        public bool RequireOwnership;
    }

    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class ServerRpcAttribute : System.Attribute { public bool RequireOwnership = true; }

    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class TargetRpcAttribute : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class ObserversRpcAttribute : System.Attribute
    {
        public bool IncludeOwner = true;
        public bool BufferLast;
    }
}

namespace FishNet.Object.Prediction
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class ReplicateAttribute : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class ReconcileAttribute : System.Attribute { }
}

namespace FishNet.Object.Synchronizing
{
    /// <summary>Marks a field the server keeps in step on the clients; in host mode the field itself is the value.</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SyncVarAttribute : System.Attribute { }
}

namespace FishNet.Object.Synchronizing.Internal
{
    /// <summary>Base of the synchronized collections (none is used; the namespace is imported).</summary>
    public abstract class SyncBase { }
}

namespace FishNet.Broadcast
{
    /// <summary>A message type sent outside objects.</summary>
    public interface IBroadcast { }
}

namespace FishNet.Managing.Logging
{
    public enum LoggingType : byte { Off, Error, Warning, Common }
}
