// Stand-in for the Neffos client library (NeffosCSharp): the client (NeffosClient) with its options,
// state and reconnection. It talks to the stand-in server's /ws over a real loopback WebSocket (see
// Connection.cs and Envelope.cs). The socket runs on background tasks; every callback (State, Error,
// Closed, events, handlers, ask answers) is posted to the frame loop (StandIn.Player.Post). A dial, an
// ask in flight and a reconnection's dial keep the loop in real time (Player.BeginBusy); an idle socket and the wait between
// redials (on the loop's clock) do not.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using StandIn;

namespace NeffosCSharp
{
    public enum NeffosClientState { Disconnected, Connecting, Connected, Reconnecting }

    public class Options
    {
        internal readonly int ReconnectAttempts;
        internal readonly float ReconnectEvery;
        internal readonly bool DontAutoReconnectOnSocketFailure;

        /// <summary>When the socket drops: up to reconnectAttempts dials, reconnectEvery seconds (real time) apart, unless dontAutoReconnectOnSocketFailure.</summary>
        public Options(int reconnectAttempts, float reconnectEvery, bool dontAutoReconnectOnSocketFailure)
        {
            ReconnectAttempts = reconnectAttempts;
            ReconnectEvery = reconnectEvery;
            DontAutoReconnectOnSocketFailure = dontAutoReconnectOnSocketFailure;
        }
    }

    /// <summary>The client's state: each subscriber gets every later change, on the frame loop's thread.</summary>
    public sealed class ClientStateObservable
    {
        readonly List<Action<NeffosClientState>> observers = new List<Action<NeffosClientState>>();
        NeffosClientState value = NeffosClientState.Disconnected;

        public void Subscribe(Action<NeffosClientState> observer)
        {
            if (observer != null) observers.Add(observer);
        }

        internal void Set(NeffosClientState state)
        {
            if (state == value) return;
            value = state;
            foreach (var observer in observers.ToArray()) Connection.Guard(() => observer(state));
        }
    }

    public class NeffosClient
    {
        readonly string url;
        readonly Options options;
        internal readonly global::ConnectionHandles.IConnectionHandler[] Handlers;
        readonly CancellationTokenSource life = new CancellationTokenSource();
        Action<string> log;
        bool finished; // closed by Close, or ended after a drop: no more callbacks

        public ClientStateObservable State { get; } = new ClientStateObservable();
        public Action<string> Error { get; set; }
        public Action<ushort, string> Closed { get; set; }
        /// <summary>Sent as the Authorization header of each dial ("Bearer " is added when missing).</summary>
        public string Key { get; set; }
        /// <summary>Null until the first dial succeeds; kept across reconnections.</summary>
        public Connection Connection { get; private set; }

        public NeffosClient(string url, Options options, params global::ConnectionHandles.IConnectionHandler[] handlers)
        {
            this.url = url;
            this.options = options ?? new Options(0, 0f, true);
            Handlers = handlers ?? Array.Empty<global::ConnectionHandles.IConnectionHandler>();
        }

        /// <summary>Opens the socket. Completes on the frame loop with the connection, or fails (and Error reports why).</summary>
        public Task<Connection> DialAsync(Action<string> log = null)
        {
            this.log = log;
            var done = new TaskCompletionSource<Connection>();
            if (finished) { done.SetException(new WebSocketException("the client is closed")); return done.Task; }
            Player.BeginBusy();
            Player.Post(() => State.Set(NeffosClientState.Connecting));
            Task.Run(async () =>
            {
                ClientWebSocket socket = null;
                Exception failure = null;
                try { socket = await Open().ConfigureAwait(false); }
                catch (Exception e) { failure = e; }
                Player.Post(() =>
                {
                    Connection.EndBusy();
                    if (failure == null && finished) { socket.Dispose(); failure = new WebSocketException("the client was closed while dialling"); }
                    if (failure != null)
                    {
                        if (!finished)
                        {
                            State.Set(NeffosClientState.Disconnected);
                            log?.Invoke("[Neffos] dial failed: " + failure.Message);
                            Error?.Invoke(failure.Message);
                        }
                        done.SetException(failure);
                        return;
                    }
                    Connection ??= new Connection(this);
                    Connection.Attach(socket);
                    State.Set(NeffosClientState.Connected);
                    done.SetResult(Connection);
                });
            });
            return done.Task;
        }

        /// <summary>Closes the socket for good; the namespaces end and Closed(1000, …) follows on the frame loop.</summary>
        public void Close()
        {
            if (finished) return;
            finished = true;
            life.Cancel();
            const string reason = "closed by the client";
            Connection?.Detach(reason);
            Player.Post(() =>
            {
                State.Set(NeffosClientState.Disconnected);
                Closed?.Invoke((ushort)WebSocketCloseStatus.NormalClosure, reason);
            });
        }

        /// <summary>The socket ended without Close (on the loop): redial as the options say, else report the end.</summary>
        internal void Dropped(ushort code, string reason, bool failure)
        {
            var namespaces = Connection.Detach(reason);
            if (options.ReconnectAttempts <= 0 || options.DontAutoReconnectOnSocketFailure)
            {
                End(code, reason, failure);
                return;
            }
            Player.Post(() => State.Set(NeffosClientState.Reconnecting));
            var token = life.Token;
            Task.Run(async () =>
            {
                string last = reason;
                for (int i = 0; i < options.ReconnectAttempts && !token.IsCancellationRequested; i++)
                {
                    try { await LoopDelay(options.ReconnectEvery, token).ConfigureAwait(false); }
                    catch (OperationCanceledException) { break; }
                    try
                    {
                        var socket = await Open().ConfigureAwait(false);
                        Player.Post(() =>
                        {
                            Connection.EndBusy();
                            if (finished) { socket.Dispose(); return; }
                            Connection.Attach(socket);
                            State.Set(NeffosClientState.Connected);
                            foreach (var name in namespaces)
                                Connection.Connect(name).ContinueWith(t => Player.Post(() => log?.Invoke($"[Neffos] reconnecting {name}: {t.Exception?.GetBaseException().Message}")),
                                    TaskContinuationOptions.OnlyOnFaulted);
                        });
                        return;
                    }
                    catch (Exception e) { last = e.Message; failure = true; Connection.EndBusy(); }
                }
                Player.Post(() =>
                {
                    if (!finished) End(code, "reconnecting failed: " + last, failure);
                });
            });
        }

        /// <summary>Completes after that much simulated time (the frame loop's clock), the loop then kept in real time for the dial that follows.</summary>
        static Task LoopDelay(float seconds, CancellationToken token)
        {
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Player.Post(() =>
            {
                float until = UnityEngine.Time.time + seconds;
                Player.Schedule(() =>
                {
                    if (token.IsCancellationRequested) done.TrySetCanceled();
                    else if (UnityEngine.Time.time >= until)
                    {
                        Player.BeginBusy();
                        done.TrySetResult(true);
                    }
                    return !done.Task.IsCompleted;
                });
            });
            return done.Task;
        }

        void End(ushort code, string reason, bool failure)
        {
            finished = true;
            Player.Post(() =>
            {
                State.Set(NeffosClientState.Disconnected);
                if (failure) Error?.Invoke(reason);
                else Closed?.Invoke(code, reason);
            });
        }

        async Task<ClientWebSocket> Open()
        {
            var socket = new ClientWebSocket();
            socket.Options.CollectHttpResponseDetails = true;
            if (!string.IsNullOrEmpty(Key))
                socket.Options.SetRequestHeader("Authorization", Key.StartsWith("Bearer ", StringComparison.Ordinal) ? Key : "Bearer " + Key);
            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(life.Token);
            timeout.CancelAfter(TimeSpan.FromSeconds(10));
            try
            {
                await socket.ConnectAsync(new Uri(url), timeout.Token).ConfigureAwait(false);
                return socket;
            }
            catch (Exception e)
            {
                string why = e.Message;
                if (socket.HttpStatusCode != 0 && socket.HttpStatusCode != HttpStatusCode.SwitchingProtocols)
                {
                    why = "the server refused the socket: " + (int)socket.HttpStatusCode;
                    if (socket.HttpResponseHeaders != null && socket.HttpResponseHeaders.TryGetValue("WWW-Authenticate", out var values))
                        why += " " + string.Join(" ", values);
                }
                socket.Dispose();
                throw new WebSocketException(why);
            }
        }
    }
}
