// Stand-in for the Neffos client library (NeffosCSharp): the client's connection, one loopback
// System.Net.WebSockets.ClientWebSocket at a time (a new one after each reconnection), its namespaces,
// asks in flight, and the dispatch of what the server sends (envelopes: see Envelope.cs). Background
// tasks send and receive; everything else runs on the frame loop's thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using StandIn;
using UnityEngine;

namespace NeffosCSharp
{
    public class Connection
    {
        readonly NeffosClient client;
        readonly Dictionary<string, NSConnection> namespaces = new Dictionary<string, NSConnection>();
        readonly Dictionary<int, Action<Message, Exception>> asks = new Dictionary<int, Action<Message, Exception>>();
        ClientWebSocket socket;
        Channel<byte[]> outbox; // a null item closes the socket
        int lastId;

        internal Connection(NeffosClient client) => this.client = client;

        /// <summary>Joins the namespace; completes on the frame loop after the handlers' OnNamespaceConnected, or fails when the server refuses.</summary>
        public Task<NSConnection> Connect(string namespaceName)
        {
            var done = new TaskCompletionSource<NSConnection>();
            if (namespaces.TryGetValue(namespaceName ?? "", out var joined)) done.SetResult(joined);
            else if (!Request(namespaceName, "", Envelope.ConnectEvent, null, (message, failure) =>
            {
                if (failure == null && message.IsError) failure = new WebSocketException($"namespace {namespaceName} refused: {message.Error}");
                if (failure != null) { done.SetException(failure); return; }
                var ns = namespaces[namespaceName] = new NSConnection(this, namespaceName);
                message.Event = Envelope.ConnectedEvent;
                Notify(ns, message, handler => handler.OnNamespaceConnected(ns, message));
                done.SetResult(ns);
            }))
                done.SetException(NotOpen());
            return done.Task;
        }

        /// <summary>The joined namespace, or null.</summary>
        public NSConnection GetNamespace(string namespaceName) =>
            namespaceName != null && namespaces.TryGetValue(namespaceName, out var ns) ? ns : null;

        internal Task<Message> Ask(NSConnection ns, string room, string eventName, byte[] body)
        {
            var done = new TaskCompletionSource<Message>();
            if (!Request(ns.Namespace, room, eventName, body, (message, failure) =>
                {
                    if (failure != null) done.SetException(failure);
                    else done.SetResult(message);
                }))
                done.SetException(NotOpen());
            return done.Task;
        }

        internal bool Send(NSConnection ns, string room, string eventName, byte[] body) =>
            outbox is { } box && box.Writer.TryWrite(new Envelope { Namespace = ns.Namespace, Room = room, Event = eventName, Body = body ?? Array.Empty<byte>() }.Encode());

        bool Request(string ns, string room, string eventName, byte[] body, Action<Message, Exception> answer)
        {
            var box = outbox;
            if (box == null) return false;
            int id = ++lastId;
            asks[id] = answer;
            Player.BeginBusy();
            box.Writer.TryWrite(new Envelope { Id = id, Namespace = ns ?? "", Room = room, Event = eventName ?? "", Body = body ?? Array.Empty<byte>() }.Encode());
            return true;
        }

        static WebSocketException NotOpen() => new WebSocketException("the socket is not open");

        /// <summary>Takes a newly opened socket (on the loop) and starts its send and receive tasks.</summary>
        internal void Attach(ClientWebSocket opened)
        {
            socket = opened;
            var box = outbox = Channel.CreateUnbounded<byte[]>(new UnboundedChannelOptions { SingleReader = true });
            Task.Run(() => SendLoop(opened, box.Reader));
            Task.Run(() => ReceiveLoop(opened, box.Writer));
        }

        /// <summary>
        /// Lets the socket go (closing it), fails the asks in flight and ends the namespaces: their
        /// OnNamespaceDisconnect runs at the loop's next pump. Returns the namespaces that were joined.
        /// </summary>
        internal List<string> Detach(string reason)
        {
            outbox?.Writer.TryWrite(null);
            outbox?.Writer.TryComplete();
            socket = null;
            outbox = null;
            var answers = asks.Values.ToList();
            asks.Clear();
            var ended = namespaces.Values.ToList();
            namespaces.Clear();
            Player.Post(() =>
            {
                foreach (var answer in answers)
                {
                    Connection.EndBusy();
                    Guard(() => answer(null, new WebSocketException(reason)));
                }
                foreach (var ns in ended)
                {
                    var message = new Message { Namespace = ns.Namespace, Event = Envelope.DisconnectEvent, Error = reason };
                    Notify(ns, message, handler => handler.OnNamespaceDisconnect(ns, message));
                }
            });
            return ended.Select(ns => ns.Namespace).ToList();
        }

        /// <summary>What the server sent, on the loop: an ask's answer, a room joined or left, or an event.</summary>
        void Dispatch(ClientWebSocket from, Envelope envelope)
        {
            if (from != socket) return;
            var message = envelope.ToMessage();
            if (envelope.Reply)
            {
                if (asks.Remove(envelope.Id, out var answer))
                {
                    Connection.EndBusy();
                    Guard(() => answer(message, null));
                }
                return;
            }
            if (!namespaces.TryGetValue(envelope.Namespace, out var ns)) return;
            switch (envelope.Event)
            {
                case Envelope.RoomJoinedEvent:
                    ns.Rooms[message.Room] = new Room(ns, message.Room);
                    Notify(ns, message, handler => handler.OnRoomJoined(ns, message));
                    break;
                case Envelope.RoomLeftEvent:
                    ns.Rooms.Remove(message.Room);
                    Notify(ns, message, handler => handler.OnRoomLeft(ns, message));
                    break;
                default:
                    Notify(ns, message, null);
                    break;
            }
        }

        /// <summary>Calls the Events entry of the message's event, then the namespace's handlers (Handle only when no entry took it).</summary>
        void Notify(NSConnection ns, Message message, Func<global::ConnectionHandles.IConnectionHandler, string> call)
        {
            bool taken = false;
            Guard(() =>
            {
                taken = ns.Events.TryGetValue(message.Event, out var handler) && handler != null;
                Report(message, taken ? handler(ns, message) : null);
            });
            foreach (var handler in client.Handlers)
                if (handler != null && handler.Key == ns.Namespace && (call != null || !taken))
                    Guard(() => Report(message, call != null ? call(handler) : handler.Handle(ns, message)));
        }

        static void Report(Message message, string error)
        {
            if (!string.IsNullOrEmpty(error)) Debug.Log($"[Neffos] {message.Namespace} {message.Event}: {error}");
        }

        /// <summary>Ends a busy mark of this client; a Player.Reset in between has already zeroed the count, so none goes below zero.</summary>
        internal static void EndBusy()
        {
            if (Player.Busy > 0) Player.EndBusy();
        }

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static async Task SendLoop(ClientWebSocket socket, ChannelReader<byte[]> reader)
        {
            try
            {
                await foreach (var data in reader.ReadAllAsync().ConfigureAwait(false))
                {
                    if (data == null)
                    {
                        if (socket.State == WebSocketState.Open || socket.State == WebSocketState.CloseReceived)
                        {
                            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(3));
                            await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "closed by the client", timeout.Token).ConfigureAwait(false);
                        }
                        break;
                    }
                    await socket.SendAsync(data, WebSocketMessageType.Binary, true, CancellationToken.None).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                // A broken socket: the receive task reports it.
            }
            finally
            {
                socket.Dispose();
            }
        }

        async Task ReceiveLoop(ClientWebSocket socket, ChannelWriter<byte[]> outgoing)
        {
            var buffer = new byte[16 * 1024];
            var message = new MemoryStream();
            ushort code = 1006;
            string reason;
            bool failure = true;
            try
            {
                while (true)
                {
                    var received = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).ConfigureAwait(false);
                    if (received.MessageType == WebSocketMessageType.Close)
                    {
                        code = (ushort)(received.CloseStatus ?? WebSocketCloseStatus.Empty);
                        reason = received.CloseStatusDescription ?? "";
                        failure = false;
                        outgoing.TryWrite(null); // answer the close
                        break;
                    }
                    message.Write(buffer, 0, received.Count);
                    if (!received.EndOfMessage) continue;
                    var envelope = Envelope.Decode(message.ToArray());
                    message.SetLength(0);
                    Player.Post(() => Dispatch(socket, envelope));
                }
            }
            catch (Exception e)
            {
                reason = e.Message;
            }
            Player.Post(() =>
            {
                if (socket == this.socket) client.Dropped(code, reason, failure);
            });
        }
    }
}
