using System.IO;
using System.Linq;
using StandIn;
using Start;
using Xunit;

namespace Game.Tests
{
    /// <summary>The analytics asset: signed events to the backend, a failed send kept and sent at the next start.</summary>
    public class AnalyticsTests : GameTest
    {
        public AnalyticsTests() : base(true, "bob") => Assert.True(Player.RunUntil(AtHome, 30));

        bool Received(string eventName) => Server.State.Events.Any(e => e.eventName == eventName);

        [Fact]
        public void EventsGoSignedToTheBackendAndAFailedSendIsCachedAndSentAtTheNextStart()
        {
            Assert.True(Player.RunUntil(() => Received("tr_login_success_firebase"), 5));
            var login = Server.State.Events.Single(e => e.eventName == "tr_login_success_firebase");
            Assert.Equal(("u1002", "PC", "US"), (login.userId, login.deviceOS, login.country));
            Assert.Contains(login.eventParams, p => p.key == "battle_number" && p.value == "12");

            var cache = Wiring.Asset<ThetanAnalyticCachePC>();
            string key = Server.State.Data.analyticsKey;
            Server.State.Data.analyticsKey = "another key";
            Session.Execute("click home_menu/playButton", TextWriter.Null);
            Assert.True(Player.RunUntil(() => cache.CachedCount > 0, 5));
            Assert.False(Received("tr_find_battle"));

            Server.State.Data.analyticsKey = key;
            Session.Execute("quit", TextWriter.Null);
            Session.Boot(new Options { DataFolder = DataFolder, ServerUrl = Server.BaseUrl });
            Assert.True(Player.RunUntil(() => Received("tr_find_battle"), 5));
            Assert.Equal(0, Wiring.Asset<ThetanAnalyticCachePC>().CachedCount);
        }
    }
}
