using System;
using System.Collections.Generic;
using FirstGearGames.LobbyAndWorld.Clients;
using FirstGearGames.LobbyAndWorld.Lobbies.JoinCreateRoomCanvases;
using FishNet.Connection;
using FishNet.Object;
using FishNet.Transporting;

namespace Quarito.LobbyAndWorld.Lobbies
{
    /// <summary>
    /// The lobby's rooms. The server keeps the rooms created and their members; a client asks it to
    /// create or join a room by name (CreateOrJoinRoom) and hears when it joined a room
    /// (_currentRoom, OnClientJoinRoomSuccess) and when it left it, by joining another or by losing
    /// its connection (OnClientLeaveRoomSuccess). Subclasses choose a room for JoinRandomRoom.
    /// </summary>
    public abstract class QuaritoLobbyNetwork : NetworkBehaviour
    {
        internal static QuaritoLobbyNetwork Instance { get; private set; }

        /// <summary>The rooms the server created, in the order they were made.</summary>
        public readonly List<RoomDetails> CreatedRooms = new List<RoomDetails>();

        /// <summary>The room this client is in; null while it is in none.</summary>
        public RoomDetails _currentRoom;

        public Action OnClientJoinRoomSuccess;
        public Action OnClientLeaveRoomSuccess;

        public override void Awake()
        {
            Instance = this;
        }

        public abstract void JoinRandomRoom();

        /// <summary>Asks the server to put this client in the named room, creating it when there is none.</summary>
        public static void CreateOrJoinRoom(string roomName, string password, bool lockOnStart, int maxPlayers)
        {
            Instance.CmdCreateOrJoinRoom(roomName, password, lockOnStart, maxPlayers);
        }

        [ServerRpc(RequireOwnership = false)]
        private void CmdCreateOrJoinRoom(string roomName, string password, bool lockOnStart, int maxPlayers, NetworkConnection sender = null)
        {
            if (!FindClientInstance(sender, out ClientInstance ci))
                return;
            if (!OnCmdJoinRoom(roomName, password, ci))
                OnCmdCreateRoom(roomName, password, lockOnStart, maxPlayers, ci);
        }

        /// <summary>The lobby object of the client on that connection.</summary>
        protected bool FindClientInstance(NetworkConnection conn, out ClientInstance ci)
        {
            ci = null;
            if (conn == null)
                return false;
            foreach (var instance in FindObjectsOfType<ClientInstance>())
            {
                if (instance.Owner == conn && instance.IsServer)
                {
                    ci = instance;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves the client into the named room: one that exists, has room, takes the password and
        /// is not locked by its start. The client leaves the room it was in.
        /// </summary>
        protected bool OnCmdJoinRoom(string roomName, string password, ClientInstance ci)
        {
            var room = CreatedRooms.Find(r => r.Name == roomName);
            if (room == null || room.IsFull || (room.Password ?? "") != (password ?? "") || (room.IsStarted && room.LockOnStart)
                || room.Members.Contains(ci.NetworkObject))
                return false;
            LeaveRoom(ci.NetworkObject);
            room.Members.Add(ci.NetworkObject);
            TargetJoinRoomSuccess(ci.Owner, room);
            return true;
        }

        /// <summary>Creates the named room and moves the client into it; false when the name is taken.</summary>
        protected bool OnCmdCreateRoom(string roomName, string password, bool lockOnStart, int maxPlayers, ClientInstance ci)
        {
            if (CreatedRooms.Exists(r => r.Name == roomName))
                return false;
            CreatedRooms.Add(new RoomDetails(roomName, password, lockOnStart, maxPlayers));
            return OnCmdJoinRoom(roomName, password, ci);
        }

        /// <summary>Starts the game of the client's room.</summary>
        protected void OnCmdStartGame(ClientInstance ci)
        {
            var room = CreatedRooms.Find(r => r.Members.Contains(ci.NetworkObject));
            if (room != null)
                room.IsStarted = true;
        }

        public override void OnStartServer()
        {
            base.OnStartServer();
            ServerManager.OnRemoteConnectionState += OnRemoteConnectionState;
        }

        public override void OnStopServer()
        {
            base.OnStopServer();
            ServerManager.OnRemoteConnectionState -= OnRemoteConnectionState;
        }

        /// <summary>A client that goes leaves its room.</summary>
        private void OnRemoteConnectionState(NetworkConnection conn, RemoteConnectionStateArgs args)
        {
            if (args.ConnectionState != RemoteConnectionState.Stopped)
                return;
            foreach (var room in CreatedRooms)
                room.Members.RemoveAll(member => member == null || member.Owner == conn);
        }

        private void LeaveRoom(NetworkObject member)
        {
            var room = CreatedRooms.Find(r => r.Members.Contains(member));
            if (room == null)
                return;
            room.Members.Remove(member);
            TargetLeaveRoomSuccess(member.Owner);
        }

        [TargetRpc]
        private void TargetJoinRoomSuccess(NetworkConnection conn, RoomDetails room)
        {
            _currentRoom = room;
            OnClientJoinRoomSuccess?.Invoke();
        }

        [TargetRpc]
        private void TargetLeaveRoomSuccess(NetworkConnection conn)
        {
            ClientLeftRoom();
        }

        /// <summary>The client's connection stops: it is in no room.</summary>
        public override void OnStopClient()
        {
            base.OnStopClient();
            ClientLeftRoom();
        }

        private void ClientLeftRoom()
        {
            if (_currentRoom == null)
                return;
            _currentRoom = null;
            OnClientLeaveRoomSuccess?.Invoke();
        }
    }
}
