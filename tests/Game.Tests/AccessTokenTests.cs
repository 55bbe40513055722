using System.Linq;
using FishNet.Quarito.JWT;
using StandIn;
using Quarito.ThetaAuthAPI;
using Xunit;

namespace Game.Tests
{
    public class AccessTokenTests : GameTest
    {
        readonly AccessTokenDataAsset tokens;
        readonly LoadingDataController loader;

        public AccessTokenTests() : base(true, null)
        {
            tokens = Wiring.Asset<AccessTokenDataAsset>();
            loader = Wiring.Create<LoadingDataController>().Set("dataAssets", new DataAsset[] { tokens });
        }

        void Store(long accessSeconds, long refreshSeconds)
        {
            var pair = Server.IssueTokens(Server.State.FindByName("alice").id, accessSeconds, refreshSeconds);
            tokens.SetAccessToken(new TokenResponseModel { accessToken = pair.accessToken, refreshToken = pair.refreshToken });
        }

        /// <summary>The token calls among the server's requests (the first scene's loads of other data go on beside them).</summary>
        string[] AuthRequests() => Server.State.Requests.Where(r => r.Contains("/auth/")).ToArray();

        [Fact]
        public void TokenNearExpiryIsRefreshedAndARefusedOneSignsThePlayerOut()
        {
            Store(3600, 86400 * 30);
            string old = tokens.GetAccessToken();
            loader.ClearData();
            loader.LoadData();
            Assert.True(Player.RunUntil(tokens.IsDoneLoadData, 10));
            Assert.Contains("POST /auth/token/refresh", Server.State.Requests);
            Assert.NotEqual(old, tokens.GetAccessToken());
            // The refreshed token must outlive the next 86400 seconds, so the one-hour token was
            // replaced by a longer-lived one.
            Assert.False(JsonWebToken.IsTokenExpire(tokens.GetAccessToken(), 86400));

            Server.State.Requests.Clear();
            loader.ClearData();
            loader.LoadData();
            Assert.True(Player.RunUntil(tokens.IsDoneLoadData, 10));
            // Requests were cleared before this load, so it shows the fresh token is only checked
            // with a login call and not refreshed again.
            Assert.Equal(new[] { "GET /auth/token/login" }, AuthRequests());
            Assert.True(tokens.IsTokenStringValid());

            Store(-10, -10);
            loader.ClearData();
            loader.LoadData();
            Assert.True(Player.RunUntil(tokens.IsDoneLoadData, 10));
            // Loading still finishes with both tokens past expiry, but the stored token string no
            // longer counts as valid.
            Assert.False(tokens.IsTokenStringValid());
        }

        [Fact]
        public void ServerDownKeepsTheTokenAndEndsAfterTheRetries()
        {
            Store(3600, 86400 * 30);
            string old = tokens.GetAccessToken();
            int port = Server.Port;
            Server.Stop();
            loader.ClearData();
            loader.LoadData();
            // After five seconds against a stopped server, loading is unfinished and the stored
            // token is unchanged.
            Player.Wait(5f);
            Assert.False(tokens.IsDoneLoadData());
            Assert.Equal(old, tokens.GetAccessToken());

            // The same port keeps the address the client already uses. Calls to the stopped server
            // never reached its log, so one refresh is all that gets recorded.
            Server.Start(port);
            loader.LoadData();
            Assert.True(Player.RunUntil(tokens.IsDoneLoadData, 10));
            Assert.Equal(new[] { "POST /auth/token/refresh" }, AuthRequests());
        }
    }
}
