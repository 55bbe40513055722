// Stand-in for Photon.Realtime.LoadBalancingClient (Photon Realtime): one client's connection to the
// stand-in Photon cloud in this process (StandIn.PhotonCloud): its region, its room and local player,
// its operations and the callbacks of its targets. An operation reaches the cloud a frame later; the
// cloud's answers and the room's news come back on the frame loop, where the callbacks run. No
// Service() calls are needed.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using StandIn;
using UnityEngine;

namespace Photon.Realtime
{
    /// <summary>A connection to the Photon cloud and the room it is in.</summary>
    public class LoadBalancingClient
    {
        readonly List<object> targets = new List<object>();
        string rejoinRoomName;
        string rejoinRegion;

        public LoadBalancingClient()
        {
            LocalPlayer = new Player(-1, null, null, true);
        }

        /// <summary>The user id the client connects with; set before connecting.</summary>
        public string UserId { get; set; }

        /// <summary>The name other players see; set before joining.</summary>
        public string NickName { get; set; }

        public ClientState State { get; private set; } = ClientState.PeerCreated;

        /// <summary>Why the last connection ended.</summary>
        public DisconnectCause DisconnectedCause { get; private set; } = DisconnectCause.None;

        /// <summary>The region of the connection; null before the first.</summary>
        public string CloudRegion { get; private set; }

        /// <summary>The room the client is in, else null.</summary>
        public Room CurrentRoom { get; private set; }

        /// <summary>The client's own player, in or out of a room.</summary>
        public Player LocalPlayer { get; }

        public bool IsConnected => State != ClientState.PeerCreated && State != ClientState.Disconnected;

        /// <summary>True when operations can be sent: on the master server or in a room.</summary>
        public bool IsConnectedAndReady => State == ClientState.ConnectedToMasterServer || State == ClientState.Joined;

        public bool InRoom => State == ClientState.Joined && CurrentRoom != null;

        /// <summary>Registers an object whose callback interfaces this client calls.</summary>
        public void AddCallbackTarget(object target)
        {
            if (target != null && !targets.Contains(target)) targets.Add(target);
        }

        public void RemoveCallbackTarget(object target) => targets.Remove(target);

        /// <summary>Connects to the settings' region (the best region when none is fixed); false when already connected.</summary>
        public bool ConnectUsingSettings(AppSettings appSettings)
        {
            if (IsConnected) return false;
            State = ClientState.ConnectingToMasterServer;
            DisconnectedCause = DisconnectCause.None;
            PhotonCloud.Connect(this, appSettings?.FixedRegion);
            return true;
        }

        /// <summary>Ends the connection; OnDisconnected follows with DisconnectByClientLogic. A room left this way keeps the player inactive while its PlayerTtl allows.</summary>
        public void Disconnect()
        {
            if (!IsConnected || State == ClientState.Disconnecting) return;
            State = ClientState.Disconnecting;
            PhotonCloud.Disconnect(this);
        }

        /// <summary>Cuts the connection as a lost network would: OnDisconnected follows with ClientTimeout.</summary>
        public void SimulateConnectionLoss()
        {
            if (!IsConnected) return;
            PhotonCloud.Drop(DisconnectCause.ClientTimeout, this);
        }

        /// <summary>After a connection lost in a room: connects to that region again and rejoins that room; false when there is nothing to rejoin.</summary>
        public bool ReconnectAndRejoin()
        {
            if (State != ClientState.Disconnected || rejoinRoomName == null) return false;
            State = ClientState.ConnectingToGameServer;
            DisconnectedCause = DisconnectCause.None;
            PhotonCloud.ReconnectAndRejoin(this, rejoinRegion, rejoinRoomName);
            return true;
        }

        /// <summary>Joins the named room of the client's region, creating it with the given options when it does not exist; false when not on the master server.</summary>
        public bool OpJoinOrCreateRoom(EnterRoomParams enterRoomParams)
        {
            if (State != ClientState.ConnectedToMasterServer || enterRoomParams == null || string.IsNullOrEmpty(enterRoomParams.RoomName)) return false;
            State = ClientState.Joining;
            PhotonCloud.JoinOrCreate(this, enterRoomParams.RoomName, enterRoomParams.RoomOptions ?? new RoomOptions());
            return true;
        }

        /// <summary>Rejoins the named room as the inactive player this user left there; false when not on the master server.</summary>
        public bool OpRejoinRoom(string roomName)
        {
            if (State != ClientState.ConnectedToMasterServer || string.IsNullOrEmpty(roomName)) return false;
            State = ClientState.Joining;
            PhotonCloud.Rejoin(this, roomName);
            return true;
        }

        /// <summary>Leaves the room, as inactive when becomeInactive (and the room's PlayerTtl allows); OnLeftRoom follows.</summary>
        public bool OpLeaveRoom(bool becomeInactive)
        {
            if (!InRoom) return false;
            State = ClientState.Leaving;
            PhotonCloud.Leave(this, becomeInactive);
            return true;
        }

        /// <summary>Raises an event in the room for the options' receivers; false when not in a room.</summary>
        public bool OpRaiseEvent(byte eventCode, object customEventContent, RaiseEventOptions raiseEventOptions, SendOptions sendOptions)
        {
            if (!InRoom) return false;
            PhotonCloud.RaiseEvent(this, eventCode, customEventContent, (raiseEventOptions ?? RaiseEventOptions.Default).Receivers, sendOptions.Reliability);
            return true;
        }

        internal bool OpSetCustomPropertiesOfRoom(Room room, Hashtable propertiesToSet)
        {
            if (!InRoom || room != CurrentRoom || propertiesToSet == null) return false;
            PhotonCloud.SetRoomProperties(this, propertiesToSet.Copy());
            return true;
        }

        // ---- what the cloud tells the client ----------------------------------------------------

        internal void OnCloudConnected(string region)
        {
            CloudRegion = region;
            State = ClientState.ConnectedToMasterServer;
            Call<IConnectionCallbacks>(t => t.OnConnectedToMaster());
        }

        internal void OnCloudDisconnected(DisconnectCause cause)
        {
            if (CurrentRoom != null)
            {
                // A room lost without leaving it can be rejoined (ReconnectAndRejoin).
                rejoinRoomName = CurrentRoom.Name;
                rejoinRegion = CloudRegion;
                DetachRoom();
            }
            State = ClientState.Disconnected;
            DisconnectedCause = cause;
            Call<IConnectionCallbacks>(t => t.OnDisconnected(cause));
        }

        internal void OnCloudJoined(CloudRoom cloudRoom, CloudActor self)
        {
            var room = new Room(this, cloudRoom, cloudRoom.PropertiesTable.Copy());
            room.MasterClientId = cloudRoom.MasterActorNumber;
            LocalPlayer.ActorNumber = self.ActorNumber;
            LocalPlayer.UserId = UserId;
            LocalPlayer.NickName = NickName;
            LocalPlayer.IsInactive = false;
            LocalPlayer.RoomReference = room;
            room.Players[self.ActorNumber] = LocalPlayer;
            foreach (var actor in cloudRoom.Actors)
                if (actor != self)
                    room.Players[actor.ActorNumber] = ViewOf(cloudRoom, actor, room);
            CurrentRoom = room;
            rejoinRoomName = null;
            State = ClientState.Joined;
        }

        internal void OnCloudJoinFailed(short returnCode, string message)
        {
            State = ClientState.ConnectedToMasterServer;
            Call<IMatchmakingCallbacks>(t => t.OnJoinRoomFailed(returnCode, message));
        }

        internal void OnCloudLeft()
        {
            DetachRoom();
            rejoinRoomName = null;
            State = ClientState.ConnectedToMasterServer;
            Call<IMatchmakingCallbacks>(t => t.OnLeftRoom());
            // Back on the master server, unless a callback has disconnected meanwhile.
            if (State == ClientState.ConnectedToMasterServer) Call<IConnectionCallbacks>(t => t.OnConnectedToMaster());
        }

        internal void OnCloudPlayerEntered(CloudActor actor)
        {
            var room = CurrentRoom;
            if (room.Players.TryGetValue(actor.ActorNumber, out var known)) known.IsInactive = false;
            else room.Players[actor.ActorNumber] = ViewOf(room.CloudRoom, actor, room);
        }

        internal void OnCloudPlayerLeft(int actorNumber, bool inactive)
        {
            var room = CurrentRoom;
            if (!room.Players.TryGetValue(actorNumber, out var player)) return;
            if (inactive) player.IsInactive = true;
            else
            {
                room.Players.Remove(actorNumber);
                player.RoomReference = null;
            }
            Call<IInRoomCallbacks>(t => t.OnPlayerLeftRoom(player));
        }

        internal void OnCloudMasterSwitched(int actorNumber)
        {
            var room = CurrentRoom;
            room.MasterClientId = actorNumber;
            var master = room.GetPlayer(actorNumber);
            if (master != null) Call<IInRoomCallbacks>(t => t.OnMasterClientSwitched(master));
        }

        internal void OnCloudRoomProperties(Hashtable changes)
        {
            var properties = CurrentRoom.CustomProperties;
            foreach (var entry in changes)
            {
                if (entry.Value == null) properties.Remove(entry.Key);
                else properties[entry.Key] = entry.Value;
            }
            Call<IInRoomCallbacks>(t => t.OnRoomPropertiesUpdate(changes.Copy()));
        }

        internal void OnCloudEvent(EventData eventData) => Call<IOnEventCallback>(t => t.OnEvent(eventData));

        Player ViewOf(CloudRoom cloudRoom, CloudActor actor, Room room) =>
            new Player(actor.ActorNumber, cloudRoom.PublishUserId ? actor.UserId : null, actor.NickName, false)
            {
                IsInactive = actor.IsInactive,
                RoomReference = room,
            };

        void DetachRoom()
        {
            foreach (var player in CurrentRoom.Players.Values) player.RoomReference = null;
            LocalPlayer.ActorNumber = -1;
            CurrentRoom = null;
        }

        /// <summary>Calls every target that takes the callback; what one throws is logged and the others still run.</summary>
        void Call<T>(Action<T> callback) where T : class
        {
            foreach (var target in targets.ToArray())
            {
                if (target is not T taker || !targets.Contains(target)) continue;
                try { callback(taker); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
