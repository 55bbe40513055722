/*
 * Checks the game's socket client against the test server for the player u1001. Start-up must log
 * in and join a waiting room, a closed socket must be redialled, and a stopped server must end in
 * the lost-connection dialog. A second connection with the same token must make the first device
 * show a logged-in-elsewhere alert and reconnect after OK. The constructor waits for home, so the
 * socket is already up when each test begins.
 */
using System;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using Quarito.BuildSettings;
using Quarito.WebSocket;
using StandIn;
using Start;
using Xunit;

namespace Game.Tests
{
    /// <summary>The game's socket: log-in and the waiting room, the redial after a drop, a second device of the same player.</summary>
    public class WebSocketTests : GameTest
    {
        const string Alice = "u1001";

        public WebSocketTests() : base(true, "alice") =>
            Assert.True(Player.RunUntil(AtHome, 30));

        static WebSocketInitializer Socket => WebSocketInitializer.Instance;

        static bool NetworkLost => NetworkAvailabilityHandler.Instance.NetworkState == NetworkAvailabilityHandler.NetworkStateEnum.DISCONNECTED;

        [Fact]
        public void StartUpLogsInOnTheSocketAndJoinsTheWaitingRoom()
        {
            Assert.True(Socket.IsConnected);
            Assert.Contains(Server.Sockets.Received, call => call.Event == "Login" && call.IsAsk && call.UserId == Alice);
            // Waiting rooms are recognised by the W- prefix among the room names the server keeps
            // for the player.
            Assert.Contains(Server.Sockets.RoomsOf(Alice), room => room.StartsWith("W-"));
            Assert.True(PartyService.Instance.IsJoinWaitingRoom);
        }

        [Fact]
        public void ADroppedSocketIsRedialledAndAfterTheLastRetryTheLostConnectionDialogShows()
        {
            Server.Sockets.Close(Alice);
            Session.Execute("wait 1", TextWriter.Null); // in real time, as the drop reaches the client
            // Exactly one server-side connection for the player after the close shows the dropped
            // socket was replaced, not duplicated.
            Assert.True(Player.RunUntil(() => Server.Sockets.Connections(Alice) == 1 && Socket.IsConnected, 10));
            Assert.False(NetworkLost);

            // With the server stopped every redial fails; the two real-time waits give the retries
            // time to run before waiting for the dialog text.
            Server.Stop();
            Session.Execute("wait 1", TextWriter.Null);
            Session.Execute("wait 1", TextWriter.Null);
            Assert.True(Player.RunUntil(() => Ui.Screen().Contains("Connection Lost"), 30));
            Assert.True(NetworkLost);
            Assert.False(Socket.IsConnected);
        }

        [Fact]
        public void ASecondDeviceOfTheSamePlayerMakesTheFirstShowLoggedInElsewhere()
        {
            using var other = new ClientWebSocket();
            // The second socket sends the player's own access token, so the server sees the same
            // user on a new connection.
            other.Options.SetRequestHeader("Authorization", "Bearer " + Wiring.Asset<AccessTokenDataAsset>().GetAccessToken());
            other.ConnectAsync(new Uri(Wiring.Asset<HttpSettings>().WebSocketURL), CancellationToken.None).Wait();
            Session.Execute("wait 1", TextWriter.Null); // in real time, as the server's push reaches the first device

            Assert.True(Player.RunUntil(() => Ui.Screen().Contains("You have logged in on another device"), 10));
            Assert.True(NetworkLost);
            Assert.True(Player.RunUntil(() => !Socket.IsConnected, 5));

            Session.Execute("click AlertDialog/ok", TextWriter.Null);
            // Pressing OK must bring the socket back with loading finished, and the network state
            // must no longer read disconnected.
            Assert.True(Player.RunUntil(() => Socket.IsConnected && !LoadingScene.Instance.IsLoading, 30));
            Assert.False(NetworkLost);
        }
    }
}
