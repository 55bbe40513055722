// Stand-in game server (not the real backend): the game's WebSocket at /ws, what the Neffos client
// stand-in (stubs/Engine/NeffosCSharp) talks to. A dial needs "Authorization: Bearer <access token>";
// an invalid or expired token is refused with 401.
//
// The envelope (same as stubs/Engine/NeffosCSharp/Envelope.cs): one WebSocket binary message = one
// envelope, written with BinaryWriter (little-endian; strings are a 7-bit-encoded byte length then UTF-8):
//   int32  id         the ask's number; 0 = no answer wanted
//   bool   reply      true: this answers the ask with the same id (same namespace and event)
//   string namespace  e.g. "Game"
//   string room       "" = not about a room
//   string event      the event name; the system events start with "_"
//   string error      "" = none; an answer or event with an error is an error
//   int32  length     then that many body bytes (0 = empty body)
// System events: the client asks "_OnNamespaceConnect" (namespace set) to join a namespace and the
// server answers it (error: refused); the server sends "_OnRoomJoined" / "_OnRoomLeft" (room set)
// when it puts the connection in a room or takes it out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace StandInServer
{
    /// <summary>One event a connection sent, as a handler sees it.</summary>
    public class SocketCall
    {
        public SocketService Sockets;
        public ServerState State;
        public Player Player;
        /// <summary>The connection's number (a player may hold more than one).</summary>
        public int Connection;
        public string Namespace, Room, Event;
        public byte[] Body;
        /// <summary>True when the client waits for an answer.</summary>
        public bool IsAsk;
        /// <summary>The room the answer names ("" by default).</summary>
        public string AnswerRoom = "";
        public string UserId => Player.id;
        public string Text => Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// The sockets of connected players, their rooms, and the handlers of namespace Game's events.
    /// Handlers run under ServerState.Sync on the connection's receive task.
    /// </summary>
    public class SocketService
    {
        public const string Game = "Game";
        public const string ConnectEvent = "_OnNamespaceConnect", RoomJoinedEvent = "_OnRoomJoined", RoomLeftEvent = "_OnRoomLeft";
        public const string WaitingPrefix = "W-", PartyPrefix = "P-";
        /// <summary>Players per waiting room (the lobby it stands for holds 100).</summary>
        public int WaitingRoomSize = 100;

        /// <summary>
        /// Handlers of namespace Game's events by name: the result is the answer's body (null: empty);
        /// an ApiException answers with its message as the error. An ask of an event with no handler is
        /// answered "unknown event"; an emit of one is only recorded in Received.
        /// </summary>
        public readonly Dictionary<string, Func<SocketCall, byte[]>> Events = new Dictionary<string, Func<SocketCall, byte[]>>();

        /// <summary>Every event the clients sent, in order (under ServerState.Sync).</summary>
        public readonly List<SocketCall> Received = new List<SocketCall>();

        readonly ServerState state;
        readonly Tokens tokens;
        readonly object sync = new object(); // peers and rooms; taken after ServerState.Sync, never before
        readonly List<Peer> peers = new List<Peer>();
        readonly Dictionary<string, HashSet<Peer>> rooms = new Dictionary<string, HashSet<Peer>>();
        int lastConnection, lastWaitingRoom;

        public SocketService(ServerState state, Tokens tokens)
        {
            this.state = state;
            this.tokens = tokens;
            Events["Login"] = call => Encoding.UTF8.GetBytes(call.UserId);
            Events["JoinWaitingRoom"] = JoinWaitingRoom;
            Events["CreatePartyRoom"] = CreatePartyRoom;
            Events["Say"] = Say;
            // A player's battle is over: acknowledged (its reward is the battle-reward call's).
            Events["EndBattleSingle"] = call => null;
        }

        // ---- the in-process API ------------------------------------------------------------------

        /// <summary>The players with an open socket (user ids).</summary>
        public List<string> Players
        {
            get { lock (sync) return peers.Select(p => p.UserId).Distinct().ToList(); }
        }

        /// <summary>How many sockets the player holds open.</summary>
        public int Connections(string userId)
        {
            lock (sync) return peers.Count(p => p.UserId == userId);
        }

        /// <summary>The rooms the player's connections are in (namespace Game unless named).</summary>
        public List<string> RoomsOf(string userId, string ns = Game)
        {
            lock (sync) return rooms.Where(r => r.Key.StartsWith(ns + "/", StringComparison.Ordinal) && r.Value.Any(p => p.UserId == userId))
                .Select(r => r.Key.Substring(ns.Length + 1)).ToList();
        }

        /// <summary>The players in the room (user ids, one per connection).</summary>
        public List<string> Members(string room, string ns = Game)
        {
            lock (sync) return rooms.TryGetValue(ns + "/" + room, out var members) ? members.Select(p => p.UserId).ToList() : new List<string>();
        }

        /// <summary>Sends an event to each of the player's connections that joined the namespace; returns how many.</summary>
        public int Push(string userId, string ns, string eventName, byte[] body, string room = "", string error = "")
        {
            lock (sync) return Send(peers.Where(p => p.UserId == userId), ns, room, eventName, body, error);
        }

        /// <summary>Sends an event to every connection in the room; returns how many.</summary>
        public int PushToRoom(string room, string eventName, byte[] body, string ns = Game)
        {
            lock (sync) return rooms.TryGetValue(ns + "/" + room, out var members) ? Send(members.ToList(), ns, room, eventName, body, "") : 0;
        }

        /// <summary>Puts the player's connections in the room and tells them (_OnRoomJoined); returns how many.</summary>
        public int JoinRoom(string userId, string room, string ns = Game)
        {
            lock (sync) return peers.Where(p => p.UserId == userId).Count(p => Join(p, ns, room));
        }

        /// <summary>Takes the player's connections out of the room and tells them (_OnRoomLeft); returns how many.</summary>
        public int LeaveRoom(string userId, string room, string ns = Game)
        {
            lock (sync) return peers.Where(p => p.UserId == userId).Count(p => Leave(p, ns, room, true));
        }

        /// <summary>Closes the player's sockets (a normal close from the server, as a restart would); returns how many.</summary>
        public int Close(string userId, string reason = "closed by the server")
        {
            List<Peer> closing;
            lock (sync)
            {
                closing = peers.Where(p => p.UserId == userId).ToList();
                foreach (var peer in closing) Forget(peer);
            }
            foreach (var peer in closing) peer.Close(reason);
            return closing.Count;
        }

        // ---- Game's events -----------------------------------------------------------------------

        byte[] JoinWaitingRoom(SocketCall call)
        {
            lock (sync)
            {
                var peer = Find(call.Connection);
                string room = peer.Rooms.FirstOrDefault(r => r.StartsWith(Game + "/" + WaitingPrefix, StringComparison.Ordinal))?.Substring(Game.Length + 1);
                if (room == null)
                {
                    // The first waiting room with space, else a new one: W-00-01, W-00-02 …
                    room = rooms.Where(r => r.Key.StartsWith(Game + "/" + WaitingPrefix, StringComparison.Ordinal) && r.Value.Count < WaitingRoomSize)
                        .Select(r => r.Key.Substring(Game.Length + 1)).OrderBy(r => r, StringComparer.Ordinal).FirstOrDefault();
                    if (room == null)
                    {
                        int n = ++lastWaitingRoom;
                        room = $"{WaitingPrefix}{n / 100:00}-{n % 100:00}";
                    }
                    Join(peer, Game, room);
                }
                call.AnswerRoom = room;
                return Encoding.UTF8.GetBytes(room);
            }
        }

        byte[] CreatePartyRoom(SocketCall call)
        {
            lock (sync)
            {
                var peer = Find(call.Connection);
                foreach (var old in peer.Rooms.Where(r => r.StartsWith(Game + "/" + PartyPrefix, StringComparison.Ordinal)).ToList())
                    Leave(peer, Game, old.Substring(Game.Length + 1), true);
                string room = PartyPrefix + call.State.NewId("");
                Join(peer, Game, room);
                call.AnswerRoom = room;
                return Encoding.UTF8.GetBytes(room);
            }
        }

        /// <summary>Chat: the text goes to every connection in the room, the sender's too.</summary>
        byte[] Say(SocketCall call)
        {
            lock (sync)
            {
                if (string.IsNullOrEmpty(call.Room) || !Find(call.Connection).Rooms.Contains(Game + "/" + call.Room))
                    throw ServerState.Bad("not in room " + call.Room);
                Send(rooms[Game + "/" + call.Room].ToList(), Game, call.Room, call.Event, call.Body, "");
                return null;
            }
        }

        // ---- connections -------------------------------------------------------------------------

        /// <summary>Adds /ws to the app (after app.UseWebSockets()); sockets are cut when the server stops.</summary>
        public void Map(WebApplication app)
        {
            app.Map("/ws", Accept);
            app.Lifetime.ApplicationStopping.Register(() =>
            {
                lock (sync) foreach (var peer in peers) peer.Socket.Abort();
            });
        }

        async Task Accept(HttpContext http)
        {
            if (!http.WebSockets.IsWebSocketRequest)
            {
                await Refuse(http, 400, ErrorCode.Error, "a WebSocket request is needed", null);
                return;
            }
            string header = http.Request.Headers.Authorization.ToString();
            string token = header.StartsWith("Bearer ", StringComparison.Ordinal) ? header.Substring(7).Trim() : null;
            bool expired = false;
            string userId = token == null ? null : tokens.Read(token, "access", out expired);
            string why = token == null ? "sign-in needed" : userId == null ? "invalid access token" : expired ? "access token expired" : null;
            Player player = null;
            if (why == null)
            {
                lock (state.Sync) player = state.FindById(userId);
                if (player == null) why = "no such player";
            }
            if (why != null)
            {
                await Refuse(http, 401, expired ? ErrorCode.TokenExpired : ErrorCode.Error, why, $"Bearer error=\"invalid_token\", error_description=\"{why}\"");
                return;
            }
            var socket = await http.WebSockets.AcceptWebSocketAsync();
            var peer = new Peer(socket, player.id);
            List<Peer> older;
            lock (sync)
            {
                peer.Id = ++lastConnection;
                older = peers.Where(p => p.UserId == player.id).ToList();
                peers.Add(peer);
                // The same player dialled again: the older devices are told (they close themselves).
                Send(older, Game, "", "DisconnectPrevDevice", Encoding.UTF8.GetBytes("Same account"), "");
            }
            var sending = peer.SendLoop();
            try
            {
                var buffer = new byte[16 * 1024];
                var message = new MemoryStream();
                while (true)
                {
                    var received = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (received.MessageType == WebSocketMessageType.Close) break;
                    message.Write(buffer, 0, received.Count);
                    if (!received.EndOfMessage) continue;
                    var envelope = Envelope.Decode(message.ToArray());
                    message.SetLength(0);
                    Serve(peer, player, envelope);
                }
            }
            catch (Exception e)
            {
                // The client went away (or sent a broken envelope): the socket ends.
                if (!(e is WebSocketException || e is IOException || e is OperationCanceledException))
                    Console.Error.WriteLine("WS " + player.id + ": " + e.Message);
            }
            lock (sync) Forget(peer);
            peer.Close("bye");
            await sending;
        }

        /// <summary>One envelope from a client: joins a namespace, or runs the event's handler and answers an ask.</summary>
        void Serve(Peer peer, Player player, Envelope envelope)
        {
            var answer = new Envelope { Id = envelope.Id, Reply = true, Namespace = envelope.Namespace, Event = envelope.Event };
            if (envelope.Event == ConnectEvent)
            {
                if (envelope.Namespace == Game) lock (sync) peer.Namespaces.Add(Game);
                else answer.Error = "no such namespace: " + envelope.Namespace;
            }
            else
            {
                var call = new SocketCall
                {
                    Sockets = this, State = state, Player = player, Connection = peer.Id, IsAsk = envelope.Id != 0,
                    Namespace = envelope.Namespace, Room = envelope.Room, Event = envelope.Event, Body = envelope.Body,
                };
                lock (state.Sync)
                {
                    Received.Add(call);
                    try
                    {
                        bool joined;
                        lock (sync) joined = peer.Namespaces.Contains(envelope.Namespace);
                        if (!joined) throw ServerState.Bad($"namespace {envelope.Namespace} is not joined");
                        if (Events.TryGetValue(envelope.Event, out var handler)) answer.Body = handler(call) ?? Array.Empty<byte>();
                        else if (call.IsAsk) throw ServerState.Bad("unknown event: " + envelope.Event);
                        answer.Room = call.AnswerRoom ?? "";
                    }
                    catch (ApiException e)
                    {
                        answer.Error = e.Message;
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine($"WS {envelope.Namespace} {envelope.Event}: {e}");
                        answer.Error = e.Message;
                    }
                }
            }
            if (envelope.Id != 0) peer.Send(answer);
        }

        static Task Refuse(HttpContext http, int status, int code, string message, string challenge)
        {
            http.Response.StatusCode = status;
            if (challenge != null) http.Response.Headers.WWWAuthenticate = challenge;
            http.Response.ContentType = "application/json; charset=utf-8";
            return http.Response.WriteAsync(JsonConvert.SerializeObject(new { code, message }));
        }

        // The helpers below run under sync.

        Peer Find(int id) => peers.FirstOrDefault(p => p.Id == id) ?? throw ServerState.Bad("the connection is gone");

        int Send(IEnumerable<Peer> to, string ns, string room, string eventName, byte[] body, string error)
        {
            int sent = 0;
            foreach (var peer in to.Where(p => p.Namespaces.Contains(ns)).ToList())
                if (peer.Send(new Envelope { Namespace = ns, Room = room ?? "", Event = eventName, Body = body ?? Array.Empty<byte>(), Error = error ?? "" })) sent++;
            return sent;
        }

        bool Join(Peer peer, string ns, string room)
        {
            if (!peer.Namespaces.Contains(ns) || !peer.Rooms.Add(ns + "/" + room)) return false;
            if (!rooms.TryGetValue(ns + "/" + room, out var members)) rooms[ns + "/" + room] = members = new HashSet<Peer>();
            members.Add(peer);
            peer.Send(new Envelope { Namespace = ns, Room = room, Event = RoomJoinedEvent });
            return true;
        }

        bool Leave(Peer peer, string ns, string room, bool tell)
        {
            if (!peer.Rooms.Remove(ns + "/" + room)) return false;
            if (rooms.TryGetValue(ns + "/" + room, out var members) && members.Remove(peer) && members.Count == 0) rooms.Remove(ns + "/" + room);
            if (tell) peer.Send(new Envelope { Namespace = ns, Room = room, Event = RoomLeftEvent });
            return true;
        }

        void Forget(Peer peer)
        {
            foreach (var key in peer.Rooms.ToList())
            {
                int cut = key.IndexOf('/');
                Leave(peer, key.Substring(0, cut), key.Substring(cut + 1), false);
            }
            peers.Remove(peer);
        }

        /// <summary>One socket: its player, namespaces, rooms ("ns/room") and the queue its send task drains.</summary>
        sealed class Peer
        {
            public readonly WebSocket Socket;
            public readonly string UserId;
            public int Id;
            public readonly HashSet<string> Namespaces = new HashSet<string>();
            public readonly HashSet<string> Rooms = new HashSet<string>();
            readonly Channel<(byte[] data, string close)> outbox = Channel.CreateUnbounded<(byte[], string)>(new UnboundedChannelOptions { SingleReader = true });

            public Peer(WebSocket socket, string userId)
            {
                Socket = socket;
                UserId = userId;
            }

            public bool Send(Envelope envelope) => outbox.Writer.TryWrite((envelope.Encode(), null));

            /// <summary>Closes the socket after what is queued.</summary>
            public void Close(string reason)
            {
                outbox.Writer.TryWrite((null, reason));
                outbox.Writer.TryComplete();
            }

            public async Task SendLoop()
            {
                try
                {
                    await foreach (var (data, close) in outbox.Reader.ReadAllAsync())
                    {
                        if (data != null)
                        {
                            await Socket.SendAsync(data, WebSocketMessageType.Binary, true, CancellationToken.None);
                            continue;
                        }
                        if (Socket.State == WebSocketState.Open || Socket.State == WebSocketState.CloseReceived)
                        {
                            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(3));
                            await Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, close, timeout.Token);
                        }
                        break;
                    }
                }
                catch (Exception e) when (e is WebSocketException || e is IOException || e is OperationCanceledException || e is ObjectDisposedException)
                {
                    // The client went away.
                }
            }
        }

        /// <summary>The wire envelope (see the top of this file).</summary>
        sealed class Envelope
        {
            public int Id;
            public bool Reply;
            public string Namespace = "", Room = "", Event = "", Error = "";
            public byte[] Body = Array.Empty<byte>();

            public byte[] Encode()
            {
                var stream = new MemoryStream();
                using (var w = new BinaryWriter(stream, Encoding.UTF8))
                {
                    w.Write(Id); w.Write(Reply);
                    w.Write(Namespace ?? ""); w.Write(Room ?? ""); w.Write(Event ?? ""); w.Write(Error ?? "");
                    w.Write(Body?.Length ?? 0); if (Body != null) w.Write(Body);
                }
                return stream.ToArray();
            }

            public static Envelope Decode(byte[] data)
            {
                using var r = new BinaryReader(new MemoryStream(data), Encoding.UTF8);
                var e = new Envelope { Id = r.ReadInt32(), Reply = r.ReadBoolean(), Namespace = r.ReadString(), Room = r.ReadString(), Event = r.ReadString(), Error = r.ReadString() };
                int length = r.ReadInt32();
                e.Body = r.ReadBytes(length);
                if (e.Body.Length != length) throw new EndOfStreamException("a cut envelope");
                return e;
            }
        }
    }
}
