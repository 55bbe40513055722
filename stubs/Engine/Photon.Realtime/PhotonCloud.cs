// Stand-in for the Photon cloud (Photon's servers, which Photon Realtime's clients reach): regions,
// rooms, their players, properties and events, in this process. Host-only: the stand-in clients
// (LoadBalancingClient) send it their operations, and tests and the start use it to look into rooms,
// add remote players, raise their events, set properties and drop connections.
//
// Timing, all on the frame loop (a StandIn.Player.Schedule ticker): an operation a client sends in one
// frame is done in the next, and its answer and the room's news reach the clients then; a change the
// host makes takes effect at once and reaches the clients in the next frame. Player and empty-room
// TTLs count simulated time. A reset of the engine (StandIn.Player.Reset) empties the cloud.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using Photon.Realtime;
using UnityEngine;

namespace StandIn
{
    /// <summary>The stand-in Photon cloud and its host controls.</summary>
    public static class PhotonCloud
    {
        const string DefaultBestRegion = "asia";

        sealed class Link
        {
            public string Region;
            public CloudRoom Room;
            public CloudActor Actor;
        }

        static readonly List<CloudRoom> rooms = new List<CloudRoom>();
        static readonly Dictionary<LoadBalancingClient, Link> links = new Dictionary<LoadBalancingClient, Link>();
        static readonly List<(int frame, Action action)> queue = new List<(int, Action)>();
        static UnityEngine.Object world;
        static bool ticking;
        static bool inTick;

        /// <summary>The region a client gets when it asks for none.</summary>
        public static string BestRegion { get; set; } = DefaultBestRegion;

        /// <summary>False: connecting fails with ExceptionOnConnect, as with no network (connections already made stay; see Drop).</summary>
        public static bool Reachable { get; set; } = true;

        /// <summary>The open rooms of every region.</summary>
        public static IReadOnlyList<CloudRoom> Rooms
        {
            get { Touch(); return rooms.ToArray(); }
        }

        /// <summary>The clients connected now.</summary>
        public static IReadOnlyList<LoadBalancingClient> Clients
        {
            get { Touch(); return links.Keys.ToArray(); }
        }

        /// <summary>The open room of that name in the region (any region when null), or null.</summary>
        public static CloudRoom FindRoom(string name, string region = null)
        {
            Touch();
            return rooms.FirstOrDefault(r => r.Name == name && (region == null || r.Region == region));
        }

        /// <summary>Opens a room with no player in it (the best region when none is given); add remote players at once, or it closes once its EmptyRoomTtl has passed.</summary>
        public static CloudRoom CreateRoom(string name, string region = null, RoomOptions options = null)
        {
            Touch();
            region = string.IsNullOrEmpty(region) ? BestRegion : region;
            if (FindRoom(name, region) != null) throw new InvalidOperationException($"room {name} is open in {region} already");
            var room = new CloudRoom(name, region, options ?? new RoomOptions(), Time.unscaledTime);
            rooms.Add(room);
            EnsureTicking();
            return room;
        }

        /// <summary>Cuts the client's connection (every client's when null) with the cause: its player turns inactive (PlayerTtl permitting) and it hears OnDisconnected in the next frame.</summary>
        public static void Drop(DisconnectCause cause, LoadBalancingClient client = null)
        {
            Touch();
            foreach (var dropped in client == null ? links.Keys.ToArray() : new[] { client })
            {
                if (!links.ContainsKey(dropped)) continue;
                Unlink(dropped);
                Deliver(() =>
                {
                    if (dropped.IsConnected) dropped.OnCloudDisconnected(cause);
                });
            }
        }

        /// <summary>Empties the cloud: no rooms, no connections, nothing pending, defaults back.</summary>
        public static void Reset()
        {
            Touch();
            Clear();
        }

        // ---- operations of the clients, done a frame later ------------------------------------

        internal static void Connect(LoadBalancingClient client, string region) => Enqueue(() =>
        {
            if (client.State != ClientState.ConnectingToMasterServer) return;
            if (!Reachable)
            {
                client.OnCloudDisconnected(DisconnectCause.ExceptionOnConnect);
                return;
            }
            var link = new Link { Region = string.IsNullOrEmpty(region) ? BestRegion : region };
            links[client] = link;
            client.OnCloudConnected(link.Region);
        });

        internal static void Disconnect(LoadBalancingClient client) => Enqueue(() =>
        {
            if (client.State != ClientState.Disconnecting) return;
            Unlink(client);
            client.OnCloudDisconnected(DisconnectCause.DisconnectByClientLogic);
        });

        internal static void ReconnectAndRejoin(LoadBalancingClient client, string region, string roomName) => Enqueue(() =>
        {
            if (client.State != ClientState.ConnectingToGameServer) return;
            if (!Reachable)
            {
                client.OnCloudDisconnected(DisconnectCause.ExceptionOnConnect);
                return;
            }
            var link = new Link { Region = region };
            links[client] = link;
            Rejoin(client, link, roomName);
        });

        internal static void JoinOrCreate(LoadBalancingClient client, string roomName, RoomOptions options) => Enqueue(() =>
        {
            if (client.State != ClientState.Joining || !links.TryGetValue(client, out var link) || link.Room != null) return;
            var room = FindRoom(roomName, link.Region);
            if (room == null)
            {
                room = new CloudRoom(roomName, link.Region, options, Time.unscaledTime);
                rooms.Add(room);
            }
            else if (Refuses(room, client.UserId, out var code, out var message))
            {
                client.OnCloudJoinFailed(code, message);
                return;
            }
            Enter(room, link, client, room.AddActor(client.UserId, client.NickName));
        });

        internal static void Rejoin(LoadBalancingClient client, string roomName) => Enqueue(() =>
        {
            if (client.State != ClientState.Joining || !links.TryGetValue(client, out var link) || link.Room != null) return;
            Rejoin(client, link, roomName);
        });

        internal static void Leave(LoadBalancingClient client, bool becomeInactive) => Enqueue(() =>
        {
            if (client.State != ClientState.Leaving || !links.TryGetValue(client, out var link) || link.Room == null) return;
            var room = link.Room;
            var actor = link.Actor;
            link.Room = null;
            link.Actor = null;
            RemoveActor(room, actor, becomeInactive);
            client.OnCloudLeft();
        });

        internal static void RaiseEvent(LoadBalancingClient client, byte code, object content, ReceiverGroup receivers, bool reliable) => Enqueue(() =>
        {
            if (links.TryGetValue(client, out var link) && link.Room != null)
                Raise(link.Room, link.Actor, code, content, receivers, reliable);
        });

        internal static void SetRoomProperties(LoadBalancingClient client, Hashtable changes) => Enqueue(() =>
        {
            if (links.TryGetValue(client, out var link) && link.Room != null)
                ApplyProperties(link.Room, changes);
        });

        // ---- the room's work, shared by the operations and the host ----------------------------

        internal static void Raise(CloudRoom room, CloudActor sender, byte code, object content, ReceiverGroup receivers, bool reliable)
        {
            room.EventList.Add(new RaisedEvent(code, content, sender.ActorNumber, receivers, reliable, Time.unscaledTime));
            Deliver(() =>
            {
                foreach (var actor in room.ActorList.ToArray())
                {
                    if (receivers == ReceiverGroup.Others && actor == sender) continue;
                    if (receivers == ReceiverGroup.MasterClient && actor.ActorNumber != room.MasterActorNumber) continue;
                    var client = actor.Client;
                    if (client != null && InRoom(client, room))
                        Guard(() => client.OnCloudEvent(new EventData { Code = code, Sender = sender.ActorNumber, CustomData = content }));
                }
            });
        }

        internal static void ApplyProperties(CloudRoom room, Hashtable changes)
        {
            foreach (var entry in changes)
            {
                if (entry.Value == null) room.PropertiesTable.Remove(entry.Key);
                else room.PropertiesTable[entry.Key] = entry.Value;
            }
            Broadcast(room, client => client.OnCloudRoomProperties(changes));
        }

        internal static void AddRemote(CloudRoom room, CloudActor actor)
        {
            room.EmptySince = null;
            if (room.MasterActorNumber == 0) room.MasterActorNumber = actor.ActorNumber;
            Broadcast(room, client => client.OnCloudPlayerEntered(actor));
        }

        internal static void SetMaster(CloudRoom room, CloudActor actor)
        {
            room.MasterActorNumber = actor.ActorNumber;
            Broadcast(room, client => client.OnCloudMasterSwitched(actor.ActorNumber));
        }

        /// <summary>Takes the actor out: inactive when asked and the room's PlayerTtl allows, else gone; a master's role passes to the lowest active actor.</summary>
        internal static void RemoveActor(CloudRoom room, CloudActor actor, bool becomeInactive)
        {
            bool inactive = becomeInactive && room.PlayerTtl != 0;
            actor.Client = null;
            if (inactive)
            {
                actor.IsInactive = true;
                actor.InactiveSince = Time.unscaledTime;
            }
            else room.ActorList.Remove(actor);
            Broadcast(room, client => client.OnCloudPlayerLeft(actor.ActorNumber, inactive));
            if (room.MasterActorNumber == actor.ActorNumber)
            {
                var next = room.ActorList.Where(a => !a.IsInactive).OrderBy(a => a.ActorNumber).FirstOrDefault();
                room.MasterActorNumber = next?.ActorNumber ?? 0;
                if (next != null) Broadcast(room, client => client.OnCloudMasterSwitched(next.ActorNumber));
            }
            if (room.PlayerCount == 0 && room.EmptySince == null) room.EmptySince = Time.unscaledTime;
        }

        /// <summary>Whether a join into an existing room is refused, and why.</summary>
        static bool Refuses(CloudRoom room, string userId, out short code, out string message)
        {
            var same = userId == null ? null : room.ActorList.FirstOrDefault(a => a.UserId == userId);
            (code, message) =
                !room.IsOpen ? (ErrorCode.GameClosed, "the room is closed")
                : room.MaxPlayers > 0 && room.PlayerCount >= room.MaxPlayers ? (ErrorCode.GameFull, "the room is full")
                : same != null && !same.IsInactive ? (ErrorCode.JoinFailedFoundActiveJoiner, "this user is in the room already")
                : same != null ? (ErrorCode.JoinFailedFoundInactiveJoiner, "this user is inactive in the room: rejoin it")
                : ((short)0, null);
            return message != null;
        }

        static void Rejoin(LoadBalancingClient client, Link link, string roomName)
        {
            var room = FindRoom(roomName, link.Region);
            var actor = room == null || client.UserId == null ? null : room.ActorList.FirstOrDefault(a => a.UserId == client.UserId);
            if (room == null) client.OnCloudJoinFailed(ErrorCode.GameDoesNotExist, $"no room {roomName} in {link.Region}");
            else if (actor == null) client.OnCloudJoinFailed(ErrorCode.JoinFailedWithRejoinerNotFound, "this user has no inactive player in the room");
            else if (!actor.IsInactive) client.OnCloudJoinFailed(ErrorCode.JoinFailedFoundActiveJoiner, "this user is in the room already");
            else Enter(room, link, client, actor);
        }

        static void Enter(CloudRoom room, Link link, LoadBalancingClient client, CloudActor actor)
        {
            actor.Client = client;
            actor.IsInactive = false;
            link.Room = room;
            link.Actor = actor;
            room.EmptySince = null;
            if (room.MasterActorNumber == 0) room.MasterActorNumber = actor.ActorNumber;
            client.OnCloudJoined(room, actor);
            Broadcast(room, other => other.OnCloudPlayerEntered(actor), client);
        }

        static void Unlink(LoadBalancingClient client)
        {
            if (!links.TryGetValue(client, out var link)) return;
            links.Remove(client);
            if (link.Room != null) RemoveActor(link.Room, link.Actor, true);
        }

        /// <summary>Tells every client in the room but the one excepted, at once during the cloud's frame work, else in the next frame.</summary>
        static void Broadcast(CloudRoom room, Action<LoadBalancingClient> news, LoadBalancingClient except = null) => Deliver(() =>
        {
            foreach (var actor in room.ActorList.ToArray())
            {
                var client = actor.Client;
                if (client != null && client != except && InRoom(client, room)) Guard(() => news(client));
            }
        });

        static bool InRoom(LoadBalancingClient client, CloudRoom room) =>
            links.TryGetValue(client, out var link) && link.Room == room && client.CurrentRoom != null && client.CurrentRoom.CloudRoom == room;

        // ---- the frame work --------------------------------------------------------------------

        static void Enqueue(Action action)
        {
            Touch();
            queue.Add((Time.frameCount, action));
            EnsureTicking();
        }

        static void Deliver(Action action)
        {
            if (inTick) Guard(action);
            else Enqueue(action);
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Starts a new, empty cloud when the engine was reset since the last call.</summary>
        internal static void Touch()
        {
            if (world is not null && !world.IsDestroyed) return;
            if (world is not null) Clear();
            world = new UnityEngine.Object();
            ticking = false;
        }

        static void Clear()
        {
            rooms.ForEach(r => r.IsClosed = true);
            rooms.Clear();
            links.Clear();
            queue.Clear();
            BestRegion = DefaultBestRegion;
            Reachable = true;
        }

        static void EnsureTicking()
        {
            if (ticking) return;
            ticking = true;
            var tickWorld = world;
            Player.Schedule(() => Tick(tickWorld));
        }

        static bool Tick(UnityEngine.Object tickWorld)
        {
            if (tickWorld != world || tickWorld.IsDestroyed) return false;
            inTick = true;
            try
            {
                while (queue.Count > 0 && queue[0].frame < Time.frameCount)
                {
                    var action = queue[0].action;
                    queue.RemoveAt(0);
                    Guard(action);
                }
                Expire();
            }
            finally
            {
                inTick = false;
            }
            ticking = queue.Count > 0 || rooms.Count > 0;
            return ticking;
        }

        /// <summary>Ends inactive players past the PlayerTtl and closes rooms empty for longer than their EmptyRoomTtl.</summary>
        static void Expire()
        {
            float now = Time.unscaledTime;
            foreach (var room in rooms.ToArray())
            {
                if (room.PlayerTtl > 0)
                    foreach (var actor in room.ActorList.ToArray())
                        if (actor.IsInactive && now >= actor.InactiveSince + room.PlayerTtl / 1000f)
                            RemoveActor(room, actor, false);
                if (room.PlayerCount == 0 && room.EmptySince != null && now >= room.EmptySince.Value + room.EmptyRoomTtl / 1000f)
                {
                    room.IsClosed = true;
                    rooms.Remove(room);
                }
            }
        }
    }

    /// <summary>A room of the stand-in cloud, as the server holds it.</summary>
    public sealed class CloudRoom
    {
        internal readonly List<CloudActor> ActorList = new List<CloudActor>();
        internal readonly List<RaisedEvent> EventList = new List<RaisedEvent>();
        internal readonly Hashtable PropertiesTable;
        internal float? EmptySince;
        int lastActorNumber;

        internal CloudRoom(string name, string region, RoomOptions options, float now)
        {
            Name = name;
            Region = region;
            MaxPlayers = options.MaxPlayers;
            IsOpen = options.IsOpen;
            IsVisible = options.IsVisible;
            PublishUserId = options.PublishUserId;
            PlayerTtl = options.PlayerTtl;
            EmptyRoomTtl = options.EmptyRoomTtl;
            PropertiesTable = options.CustomRoomProperties?.Copy() ?? new Hashtable();
            EmptySince = now;
        }

        public string Name { get; }
        public string Region { get; }
        public int MaxPlayers { get; }

        /// <summary>False: joins are refused (GameClosed); rejoins still pass.</summary>
        public bool IsOpen { get; set; }

        public bool IsVisible { get; }
        public bool PublishUserId { get; }
        public int PlayerTtl { get; }
        public int EmptyRoomTtl { get; }

        /// <summary>True once the room is gone from the cloud.</summary>
        public bool IsClosed { get; internal set; }

        /// <summary>The master client's actor number; 0 while no player is active.</summary>
        public int MasterActorNumber { get; internal set; }

        public CloudActor Master => ActorList.FirstOrDefault(a => a.ActorNumber == MasterActorNumber);

        /// <summary>Every player in the room, the inactive ones too.</summary>
        public IReadOnlyList<CloudActor> Actors => ActorList.ToArray();

        /// <summary>The active players.</summary>
        public int PlayerCount => ActorList.Count(a => !a.IsInactive);

        /// <summary>A copy of the room's properties now.</summary>
        public Hashtable Properties => PropertiesTable.Copy();

        /// <summary>Every event raised in the room, in order.</summary>
        public IReadOnlyList<RaisedEvent> Events => EventList.ToArray();

        /// <summary>Puts a remote player (no client behind it) in the room at once, the master when no one is; the clients hear of it in the next frame.</summary>
        public CloudActor AddRemotePlayer(string userId, string nickName = null)
        {
            CheckOpen();
            var actor = AddActor(userId, nickName);
            actor.IsRemote = true;
            PhotonCloud.AddRemote(this, actor);
            return actor;
        }

        /// <summary>Changes the room's properties as a player's SetCustomProperties would (a null value removes the key).</summary>
        public void SetProperties(Hashtable changes)
        {
            CheckOpen();
            if (changes != null) PhotonCloud.ApplyProperties(this, changes.Copy());
        }

        /// <summary>Makes an active player of the room its master client.</summary>
        public void SetMaster(CloudActor actor)
        {
            CheckOpen();
            if (actor == null || actor.IsInactive || !ActorList.Contains(actor)) throw new InvalidOperationException("only an active player of the room can be its master");
            PhotonCloud.SetMaster(this, actor);
        }

        internal void CheckOpen()
        {
            PhotonCloud.Touch();
            if (IsClosed) throw new InvalidOperationException($"room {Name} is closed");
        }

        internal CloudActor AddActor(string userId, string nickName)
        {
            var actor = new CloudActor(this, ++lastActorNumber, userId, nickName);
            ActorList.Add(actor);
            return actor;
        }

        public override string ToString() => $"{Region}/{Name} {PlayerCount}/{MaxPlayers}";
    }

    /// <summary>A player of a cloud room: a client's, or a remote one the host added.</summary>
    public sealed class CloudActor
    {
        internal float InactiveSince;

        internal CloudActor(CloudRoom room, int actorNumber, string userId, string nickName)
        {
            Room = room;
            ActorNumber = actorNumber;
            UserId = userId;
            NickName = nickName;
        }

        public CloudRoom Room { get; }
        public int ActorNumber { get; }
        public string UserId { get; }
        public string NickName { get; }

        /// <summary>True for a player the host added, with no client behind it.</summary>
        public bool IsRemote { get; internal set; }

        /// <summary>True while the player has dropped and may rejoin.</summary>
        public bool IsInactive { get; internal set; }

        /// <summary>The connected client playing it; null for a remote or inactive player.</summary>
        public LoadBalancingClient Client { get; internal set; }

        /// <summary>Raises an event from this player, as its client's OpRaiseEvent would.</summary>
        public void RaiseEvent(byte code, object content, ReceiverGroup receivers = ReceiverGroup.Others)
        {
            Room.CheckOpen();
            if (IsInactive || !Room.ActorList.Contains(this)) throw new InvalidOperationException("only an active player of the room raises events");
            PhotonCloud.Raise(Room, this, code, content, receivers, true);
        }

        /// <summary>A remote player leaves the room (inactive when asked and the PlayerTtl allows); for a client's player use PhotonCloud.Drop.</summary>
        public void Leave(bool becomeInactive = false)
        {
            Room.CheckOpen();
            if (!IsRemote) throw new InvalidOperationException("a client's player leaves through its client, or PhotonCloud.Drop");
            if (IsInactive || !Room.ActorList.Contains(this)) return;
            PhotonCloud.RemoveActor(Room, this, becomeInactive);
        }

        public override string ToString() => $"#{ActorNumber} {UserId}{(IsInactive ? " (inactive)" : "")}";
    }

    /// <summary>An event raised in a cloud room, as the room records it.</summary>
    public sealed class RaisedEvent
    {
        internal RaisedEvent(byte code, object content, int sender, ReceiverGroup receivers, bool reliable, float time)
        {
            Code = code;
            Content = content;
            Sender = sender;
            Receivers = receivers;
            Reliable = reliable;
            Time = time;
        }

        public byte Code { get; }
        public object Content { get; }

        /// <summary>The actor number of the player who raised it.</summary>
        public int Sender { get; }

        public ReceiverGroup Receivers { get; }
        public bool Reliable { get; }

        /// <summary>When it was raised, in simulated seconds.</summary>
        public float Time { get; }

        public override string ToString() => $"event {Code} from #{Sender} to {Receivers}: {Content}";
    }
}
