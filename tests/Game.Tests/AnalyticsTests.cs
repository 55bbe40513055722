/*
 * Each test starts at the home menu and reads what the server recorded through Received. The first
 * test swaps the server's analytics key around a send and then restores it. It reboots on the same
 * data folder, so the cache written to disk is read back. The second test steers four rounds by
 * setting each new round's qualify count and outcome as soon as that round's game appears.
 */
using System.IO;
using System.Linq;
using Quantum;
using StandIn;
using Start;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>The analytics asset: signed events to the backend, a failed send kept and sent at the next start; a round-over event per mode.</summary>
    public class AnalyticsTests : GameTest
    {
        /// <summary>
        /// Waits up to 30 seconds for the home menu, so start-up, sign-in and the login event are
        /// under way before any test runs.
        /// </summary>
        public AnalyticsTests() : base(true, "bob") => Assert.True(Player.RunUntil(AtHome, 30));

        bool Received(string eventName) => Server.State.Events.Any(e => e.eventName == eventName);

        [Fact]
        public void EventsGoSignedToTheBackendAndAFailedSendIsCachedAndSentAtTheNextStart()
        {
            Assert.True(Player.RunUntil(() => Received("tr_login_success_firebase"), 5));
            var login = Server.State.Events.Single(e => e.eventName == "tr_login_success_firebase");
            Assert.Equal(("u1002", "PC", "US"), (login.userId, login.deviceOS, login.country));
            // Parameter values are compared as strings, so the battle count is matched as "12".
            Assert.Contains(login.eventParams, p => p.key == "battle_number" && p.value == "12");

            var cache = Wiring.Asset<ThetanAnalyticCachePC>();
            string key = Server.State.Data.analyticsKey;
            // With the server's key no longer the one the client signs with, the next event is not
            // accepted. It must appear in the cache and not among the received events.
            Server.State.Data.analyticsKey = "another key";
            Session.Execute("click home_menu/playButton", TextWriter.Null);
            Assert.True(Player.RunUntil(() => cache.CachedCount > 0, 5));
            Assert.False(Received("tr_find_battle"));

            Server.State.Data.analyticsKey = key;
            Session.Execute("quit", TextWriter.Null);
            // Booting on the same DataFolder gives the new session the cache left on disk. The
            // cached event must then arrive and the new cache asset must be left empty.
            Session.Boot(new Options { DataFolder = DataFolder, ServerUrl = Server.BaseUrl });
            Assert.True(Player.RunUntil(() => Received("tr_find_battle"), 5));
            Assert.Equal(0, Wiring.Asset<ThetanAnalyticCachePC>().CachedCount);
        }

        [Fact]
        public void ARoundOverEventIsSentForEachModePlayedCountingNoSpectatorAndNoneWhileSpectating()
        {
            // A round a mode, each leaving the next round's players; the player is out at the fourth and watches the fifth.
            MatchTests.MatchFound(7, 100, 200, 300, 400, 600);
            var caps = Wiring.Asset<MatchFoundDataAsset>().ListMaxPlayerPerRound;
            caps.Clear();
            caps.AddRange(new[] { 8, 7, 6, 5, 4 });
            QuantumGame round = null;
            foreach (var (qualify, wins) in new[] { (7, true), (6, true), (5, true), (4, false) })
            {
                // The pattern skips a null runner or game. Comparing with the previous round's
                // game makes each pass wait for the next round rather than reuse the one already
                // set.
                Assert.True(Player.RunUntil(() => QuantumRunner.Default?.Game is { } game && game != round, 60));
                round = QuantumRunner.Default.Game;
                (round.QualifyCount, round.LocalPlayerWins) = (qualify, wins);
            }
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == Constant.SCENE_BATTLE_END_REWARD, 120));
            Assert.True(Player.RunUntil(() => Received("tr_round_end_tilefall"), 5));

            string Round(string mode)
            {
                var e = Server.State.Events.Single(e => e.eventName == "tr_round_end_" + mode);
                return string.Join(" ", new[] { "round_number", "round_result", "number_player", "number_bot" }.Select(k => e.eventParams.Single(p => p.key == k).value));
            }
            // number_bot is one less than the round's players: 8, then the 7, 6 and 5 qualified in
            // the passes above, giving 7, 6, 5, 4. round_result is 0 only for the lost fourth
            // round.
            Assert.Equal(new[] { "0 1 1 7", "1 1 1 6", "2 1 1 5", "3 0 1 4" }, new[] { "greenlightredlight", "hotpotato", "laserdance", "tilefall" }.Select(Round));
            Assert.False(Received("tr_round_end_obstacleracing"));
        }
    }
}
