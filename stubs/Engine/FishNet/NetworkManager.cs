// Stand-in for FishNet's NetworkManager, ClientManager, ServerManager, TransportManager and
// InstanceFinder (FishNet networking), in host mode: server and client in this process, on the frame
// loop (a StandIn.Player.Schedule ticker). A start takes effect a frame later (Starting, then Started);
// the server spawns the scene's network objects when it starts; the client's connection is the local
// one (IsLocalClient); spawning initializes an object's behaviours at once; the TimeManager ticks
// while either side runs. No transport: RPCs are calls routed by the weaver's stand-in (Weaver).
// Host controls: StandIn.FishNetHost.
using System;
using System.Collections.Generic;
using System.Linq;
using FishNet.Connection;
using FishNet.Managing;
using FishNet.Managing.Timing;
using FishNet.Object;
using FishNet.Transporting;
using StandIn;
using UnityEngine;
using static FishNet.Transporting.LocalConnectionState;

namespace FishNet
{
    /// <summary>The live NetworkManager and its parts; null when there is none.</summary>
    public static class InstanceFinder
    {
        public static NetworkManager NetworkManager => Managing.NetworkManager.Current;
        public static ClientManager ClientManager => Part(m => m.ClientManager);
        public static ServerManager ServerManager => Part(m => m.ServerManager);
        public static TimeManager TimeManager => Part(m => m.TimeManager);
        public static TransportManager TransportManager => Part(m => m.TransportManager);

        static T Part<T>(Func<NetworkManager, T> get) where T : class
        {
            var m = Managing.NetworkManager.Current;
            return m != null ? get(m) : null;
        }
    }
}

namespace FishNet.Managing
{
    public sealed class NetworkManager : MonoBehaviour
    {
        static readonly List<NetworkManager> all = new List<NetworkManager>();
        internal ClientManager client;
        internal ServerManager server;
        TimeManager time;
        TransportManager transport;
        internal readonly List<NetworkObject> spawned = new List<NetworkObject>();
        int nextObjectId, nextClientId, serverFrame, clientFrame;
        bool ticking;

        internal static NetworkManager Current
        {
            get
            {
                all.RemoveAll(m => m == null);
                return all.Count > 0 ? all[0] : FindObjectOfType<NetworkManager>();
            }
        }

        public ClientManager ClientManager => Part(ref client);
        public ServerManager ServerManager => Part(ref server);
        public TimeManager TimeManager => Part(ref time);
        public TransportManager TransportManager => Part(ref transport);

        /// <summary>True while the server runs without the local client.</summary>
        public bool IsServerOnly => ServerManager.Started && !ClientManager.Started;

        T Part<T>(ref T part) where T : Component => part is not null ? part : part = GetComponent<T>() ?? gameObject.AddComponent<T>();

        void Awake()
        {
            if (!all.Contains(this)) all.Add(this);
        }

        /// <summary>Ends quietly: both sides stop with no callbacks (the objects' own OnDestroy runs).</summary>
        void OnDestroy()
        {
            all.Remove(this);
            if (client is not null) client.State = Stopped;
            if (server is not null) server.State = Stopped;
            foreach (var nob in spawned) nob.serverUp = nob.clientUp = false;
            spawned.Clear();
        }

        // ---- connections ----------------------------------------------------------------------

        internal bool StartServer()
        {
            if (ServerManager.State != Stopped) return false;
            serverFrame = Time.frameCount;
            ServerManager.Raise(Starting);
            Run();
            return true;
        }

        /// <summary>Host mode: the client connects to this process's server, started with it when stopped.</summary>
        internal bool StartClient()
        {
            if (ClientManager.State != Stopped) return false;
            // Starting the client here also starts this process's server when it is stopped,
            // unlike FishNet, whose client start only opens a client connection through the
            // transport and leaves the server alone.
            if (ServerManager.State == Stopped) StartServer();
            clientFrame = Time.frameCount;
            ClientManager.Raise(Starting);
            Run();
            return true;
        }

        internal bool StopClient(FishNetStopCause cause)
        {
            var c = ClientManager;
            if (c.State == Stopped || c.State == Stopping) return false;
            FishNetHost.LastStopCause = cause;
            if (c.State == Starting) { c.Raise(Stopped); return true; }
            c.Raise(Stopping);
            foreach (var nob in spawned.ToArray()) StopClientSide(nob);
            c.Raise(Stopped);
            // The server hears the client go and despawns what it owned.
            var conn = c.Connection;
            if (conn.IsValid) ServerManager.Raise(conn, RemoteConnectionState.Stopped);
            foreach (var nob in spawned.ToArray())
                if (nob.Owner == conn && spawned.Contains(nob)) Despawn(nob);
            if (c.Connection == conn) c.Connection = NetworkConnection.Empty;
            return true;
        }

        internal bool StopServer()
        {
            var s = ServerManager;
            if (s.State == Stopped || s.State == Stopping) return false;
            StopClient(FishNetStopCause.ServerStopped);
            if (s.State == Starting) { s.Raise(Stopped); return true; }
            s.Raise(Stopping);
            foreach (var nob in spawned.ToArray())
                if (spawned.Contains(nob)) Despawn(nob);
            s.Raise(Stopped);
            return true;
        }

        void Run()
        {
            if (ticking) return;
            ticking = true;
            Player.Schedule(Step);
        }

        /// <summary>Once a frame after Update: pending starts complete, then the ticks due.</summary>
        bool Step()
        {
            if (this == null) return ticking = false;
            var s = ServerManager;
            var c = ClientManager;
            if (s.State == Starting && Time.frameCount > serverFrame)
            {
                s.Raise(Started);
                SpawnSceneObjects();
            }
            if (c.State == Starting && Time.frameCount > clientFrame && s.State == Started) Connect();
            if (s.State == Started || c.State == Started)
            {
                bool heard = c.State == Started && !FishNetHost.PacketsHeld;
                TimeManager.Advance(Time.unscaledDeltaTime, heard);
                if (c.State == Started && TimeManager.TimePassed(TimeManager.lastPacketTick) >= TransportManager.Transport.GetTimeout(false))
                    StopClient(FishNetStopCause.Timeout);
            }
            return ticking = s.State != Stopped || c.State != Stopped;
        }

        void Connect()
        {
            if (!FishNetHost.Reachable) { StopClient(FishNetStopCause.Unreachable); return; }
            var conn = new NetworkConnection(nextClientId++, this) { UserId = FishNetHost.UserId, UserName = FishNetHost.UserName };
            ClientManager.Connection = conn;
            ServerManager.Raise(conn, RemoteConnectionState.Started);
            TimeManager.lastPacketTick = TimeManager.Tick;
            ClientManager.Raise(Started);
            foreach (var nob in spawned.ToArray()) StartClientSide(nob);
            var prefab = FishNetHost.PlayerPrefab;
            if (prefab == null || ClientManager.Connection != conn) return;
            var player = Instantiate(prefab);
            ServerManager.Spawn(player, conn);
            FishNetHost.LocalPlayer = player.GetComponent<NetworkObject>();
        }

        // ---- objects --------------------------------------------------------------------------

        /// <summary>Spawns the active network objects of the loaded scenes that are not spawned yet, owned by no one.</summary>
        internal void SpawnSceneObjects()
        {
            var found = FindObjectsOfType<NetworkObject>().Where(n => !n.IsSpawned).ToArray();
            foreach (var nob in found) nob.sceneObject = true;
            foreach (var nob in found) Spawn(nob, null);
        }

        internal void Spawn(NetworkObject root, NetworkConnection owner)
        {
            if (root == null) return;
            if (ServerManager.State != Started)
            {
                Debug.LogWarning($"Cannot spawn {root.name}: the server is not active.");
                return;
            }
            foreach (var nob in root.GetComponentsInChildren<NetworkObject>(true))
            {
                if (nob.IsSpawned) continue;
                nob.ObjectId = nextObjectId++;
                nob.Owner = owner ?? NetworkConnection.Empty;
                nob.manager = this;
                nob.behaviours = nob.GetComponentsInChildren<NetworkBehaviour>(true).Where(b => b.NetworkObject == nob).ToArray();
                foreach (var b in nob.behaviours) Weaver.Weave(b.GetType());
                spawned.Add(nob);
                nob.serverUp = true;
                Each(nob, b => b.OnStartNetwork());
                Each(nob, b => b.OnStartServer());
                if (ClientManager.State == Started) StartClientSide(nob);
            }
        }

        /// <summary>Stops the object and those nested in it; destroys it unless it came with the scene.</summary>
        internal void Despawn(NetworkObject root)
        {
            if (root == null || !spawned.Contains(root)) return;
            foreach (var nob in root.GetComponentsInChildren<NetworkObject>(true).Reverse()) Forget(nob);
            if (!root.sceneObject) Destroy(root.gameObject);
        }

        internal void Forget(NetworkObject nob)
        {
            if (!spawned.Contains(nob)) return;
            StopClientSide(nob);
            nob.serverUp = false;
            Each(nob, b => b.OnStopServer());
            Each(nob, b => b.OnStopNetwork());
            spawned.Remove(nob);
        }

        static void StartClientSide(NetworkObject nob)
        {
            if (nob.clientUp) return;
            nob.clientUp = true;
            Each(nob, b => b.OnStartClient());
        }

        static void StopClientSide(NetworkObject nob)
        {
            if (!nob.clientUp) return;
            Each(nob, b => b.OnStopClient());
            nob.clientUp = false;
        }

        static void Each(NetworkObject nob, Action<NetworkBehaviour> call)
        {
            foreach (var b in nob.behaviours)
                if (b != null) Player.Guard(() => call(b));
        }

        internal static void Raise(Action e)
        {
            if (e != null) foreach (Action h in e.GetInvocationList()) Player.Guard(h);
        }

        internal static void Raise<T>(Action<T> e, T arg)
        {
            if (e != null) foreach (Action<T> h in e.GetInvocationList()) Player.Guard(() => h(arg));
        }
    }

    /// <summary>The local client's side: its connection and its state.</summary>
    public sealed class ClientManager : MonoBehaviour
    {
        internal LocalConnectionState State;

        public event Action<ClientConnectionStateArgs> OnClientConnectionState;

        /// <summary>The local client's connection; an invalid one (ClientId -1) while not connected.</summary>
        public NetworkConnection Connection { get; internal set; } = NetworkConnection.Empty;

        public bool Started => State == LocalConnectionState.Started;

        public bool StartConnection() => GetComponent<NetworkManager>().StartClient();
        public bool StopConnection() => GetComponent<NetworkManager>().StopClient(FishNetStopCause.ClientStopped);

        internal void Raise(LocalConnectionState state)
        {
            State = state;
            NetworkManager.Raise(OnClientConnectionState, new ClientConnectionStateArgs(state));
        }
    }

    /// <summary>The server's side: its state, spawning and despawning.</summary>
    public sealed class ServerManager : MonoBehaviour
    {
        internal LocalConnectionState State;

        public event Action<ServerConnectionStateArgs> OnServerConnectionState;

        /// <summary>A client's connection started or stopped, as the server sees it.</summary>
        public event Action<NetworkConnection, RemoteConnectionStateArgs> OnRemoteConnectionState;

        public bool Started => State == LocalConnectionState.Started;

        public bool StartConnection() => GetComponent<NetworkManager>().StartServer();
        /// <summary>
        /// The sendDisconnectMessage argument is ignored in this stub; in FishNet it decides
        /// whether connected clients are told they are being disconnected before the server stops.
        /// </summary>
        public bool StopConnection(bool sendDisconnectMessage) => GetComponent<NetworkManager>().StopServer();

        /// <summary>Spawns the object (a NetworkObject is added when it has none) and those nested in it, owned by the connection (none when null).</summary>
        public void Spawn(GameObject go, NetworkConnection ownerConnection = null)
        {
            if (go == null) return;
            // A GameObject without a NetworkObject gets one added and is then spawned in this
            // stub, unlike FishNet, which logs that the object cannot be spawned and returns
            // without spawning it.
            Spawn(go.GetComponent<NetworkObject>() ?? go.AddComponent<NetworkObject>(), ownerConnection);
        }

        public void Spawn(NetworkObject nob, NetworkConnection ownerConnection = null) => GetComponent<NetworkManager>().Spawn(nob, ownerConnection);

        public void Despawn(GameObject go)
        {
            if (go != null) Despawn(go.GetComponent<NetworkObject>());
        }

        public void Despawn(NetworkObject nob) => GetComponent<NetworkManager>().Despawn(nob);

        internal void Raise(LocalConnectionState state)
        {
            State = state;
            NetworkManager.Raise(OnServerConnectionState, new ServerConnectionStateArgs(state));
        }

        internal void Raise(NetworkConnection conn, RemoteConnectionState state)
        {
            var handlers = OnRemoteConnectionState;
            if (handlers != null) NetworkManager.Raise(args => handlers(conn, args), new RemoteConnectionStateArgs(state, conn.ClientId));
        }
    }

    public sealed class TransportManager : MonoBehaviour
    {
        Transport transport;

        public Transport Transport => transport != null ? transport : transport = GetComponent<Transport>() ?? gameObject.AddComponent<Transport>();
    }
}
