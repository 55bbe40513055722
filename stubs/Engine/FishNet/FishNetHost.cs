// Stand-in host controls for FishNet (FishNet networking, host mode): what the lobby scene's network
// set-up would do (start server and client, spawn the player prefab for the client, authenticate it)
// and what tests do to the connection (drop it, hold the server's packets, refuse connections).
// Settings last until the engine is reset (StandIn.Player.Reset).
using FishNet;
using FishNet.Managing;
using FishNet.Object;
using UnityEngine;

namespace StandIn
{
    /// <summary>Why the local client's connection last stopped.</summary>
    public enum FishNetStopCause { None, ClientStopped, ServerStopped, Dropped, Timeout, Unreachable }

    public static class FishNetHost
    {
        sealed class Settings
        {
            public GameObject PlayerPrefab;
            public NetworkObject LocalPlayer;
            public string UserId, UserName;
            public bool Reachable = true, PacketsHeld;
            public FishNetStopCause LastStopCause;
        }

        static Object world;
        static Settings settings;

        static Settings S
        {
            get
            {
                if (world is null || world.IsDestroyed) { world = new Object(); settings = new Settings(); }
                return settings;
            }
        }

        /// <summary>Spawned for the local client, owned by it, once its connection starts (FishNet's player spawner).</summary>
        public static GameObject PlayerPrefab { get => S.PlayerPrefab; set => S.PlayerPrefab = value; }

        /// <summary>The last object spawned from PlayerPrefab.</summary>
        public static NetworkObject LocalPlayer { get => S.LocalPlayer; internal set => S.LocalPlayer = value; }

        /// <summary>Who the local client's connection signs in as (NetworkConnection.UserId and UserName).</summary>
        public static string UserId { get => S.UserId; set => S.UserId = value; }
        public static string UserName { get => S.UserName; set => S.UserName = value; }

        /// <summary>False: a client that starts fails to connect (Starting, then Stopped; cause Unreachable).</summary>
        public static bool Reachable { get => S.Reachable; set => S.Reachable = value; }

        /// <summary>True: the client hears nothing from the server; the last packet tick stays, and after the transport's timeout the connection drops (cause Timeout).</summary>
        public static bool PacketsHeld { get => S.PacketsHeld; set => S.PacketsHeld = value; }

        public static FishNetStopCause LastStopCause { get => S.LastStopCause; internal set => S.LastStopCause = value; }

        /// <summary>Starts server and client on the live NetworkManager (one is created when there is none); both are Started a frame later.</summary>
        public static NetworkManager StartHost()
        {
            var manager = InstanceFinder.NetworkManager;
            if (manager == null) manager = new GameObject("NetworkManager").AddComponent<NetworkManager>();
            manager.ServerManager.StartConnection();
            manager.ClientManager.StartConnection();
            return manager;
        }

        /// <summary>Drops the local client's connection now with the cause: Stopping, its objects stop on the client, Stopped, and the server despawns what it owned.</summary>
        public static bool Drop(FishNetStopCause cause = FishNetStopCause.Dropped)
        {
            var manager = InstanceFinder.NetworkManager;
            return manager != null && manager.StopClient(cause);
        }

        /// <summary>Spawns the active network objects of the loaded scenes that are not spawned yet (done when the server starts).</summary>
        public static void SpawnSceneObjects()
        {
            var manager = InstanceFinder.NetworkManager;
            if (manager != null) manager.SpawnSceneObjects();
        }

        /// <summary>The objects spawned now.</summary>
        public static NetworkObject[] Spawned
        {
            get
            {
                var manager = InstanceFinder.NetworkManager;
                return manager != null ? manager.spawned.ToArray() : new NetworkObject[0];
            }
        }
    }
}
