using System.IO;
using System.Linq;
using Quantum;
using StandIn;
using Start;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The admin panel: the admin calls with the admin token, the fake match with bots, the saved log.</summary>
    public class AdminTests : GameTest
    {
        public AdminTests() : base(true, "bob")
        {
            Assert.True(Player.RunUntil(AtHome, 30));
            Do("click btnSmallOpenAdmin");
        }

        StandInServer.Player Bob => Server.State.FindById("u1002");

        void Do(params string[] commands)
        {
            foreach (var command in commands) Session.Execute(command, TextWriter.Null);
        }

        [Fact]
        public void TrophiesBattleCountAndUnlockingEveryHeroAndCosmeticTakeTheAdminToken()
        {
            Do("click btnInventory", "type inputTrophy 40", "click btnAddTrophy");
            Assert.True(Player.RunUntil(() => Server.State.Requests.Contains("POST /rivals/ranking-reward/admin/updatetrophy"), 5));
            // The request reached the server, but without the admin token bob's trophies stay at
            // the seeded 120.
            Assert.Equal(120, Bob.trophy);

            Do("click btnAccount", "type inputAdminAccessToken stand-in-admin", "click btnApplyAdminAccessToken",
                "click btnInventory", "type inputTrophy 40", "click btnAddTrophy");
            // With the admin token applied, the same 40 trophies land: 120 + 40 = 160.
            Assert.True(Player.RunUntil(() => AtHome() && Bob.trophy == 160, 30));
            Assert.Equal("160/220", Ui.Find("home_menu/_txtTrophyAmount").GetComponent<TMP_Text>().text);

            Do("click btnSmallOpenAdmin", "click btnAccount", "type inputBattleCount 3", "click btnApplyBattleCount");
            Assert.True(Player.RunUntil(() => AtHome() && Bob.stats.battle == 3, 30));
            // Setting the battle count also leaves trophySearch equal to the current trophies,
            // 160.
            Assert.Equal((3, 160), (Wiring.Asset<PlayerDataAsset>().BattleCount, Bob.trophySearch));

            var cosmetics = Wiring.Asset<CosmeticDataAsset>();
            // This is the quantity of cosmetic 10000001 in the client's cosmetic asset.
            // SingleOrDefault gives 0 while the asset has no such item.
            int Glows() => cosmetics.QueryCosmeticItemWithFilter(c => c.CosmeticId == 10000001).Select(c => c.GetQuantity()).SingleOrDefault();
            Assert.Equal(0, Glows());
            Do("click btnSmallOpenAdmin", "click btnInventory", "click btnUnlockAllCosmetic");
            Assert.True(Player.RunUntil(() => Glows() == 5, 5));
            // Settling and checking again shows the count stays at 5 rather than growing on a
            // later update.
            Player.Settle();
            Assert.Equal(5, Glows());
            Do("click btnUnlockAllMinion");
            // Unlocking every minion brings bob's minion list on the server to 7.
            Assert.True(Player.RunUntil(() => AtHome() && Bob.minions.Count == 7, 30));
        }

        [Fact]
        public void TheEndpointTabPointsEachServiceTypedAtItsAddressAndLeavesTheOthers()
        {
            var settings = Quarito.Internal.QuaritoUnityHttp.Settings;
            var (auth, analytic) = (settings.AuthServiceURL, settings.AnalyticServiceURL);
            // Storage is typed too but not asserted; only the data and leaderboard addresses are
            // checked to move.
            Do("click btnEndpoint", "type inputDataService " + Server.BaseUrl + "/moved", "type inputLeaderboardService " + Server.BaseUrl + "/board",
                "type inputStorageService " + Server.BaseUrl + "/storage", "click btnApplyEndpoint");
            // Auth and analytics were not typed, so they must keep the values read before
            // applying.
            Assert.Equal((Server.BaseUrl + "/moved", Server.BaseUrl + "/board", auth, analytic),
                (settings.DataServiceURL, settings.LeaderBoardServiceURL, settings.AuthServiceURL, settings.AnalyticServiceURL));
        }

        [Fact]
        public void FakeMatchWithBotsTakesTheMapAndDifficultyFromTheDropdownsAndCompletesThePlay()
        {
            var play = Ui.Find("home_menu/playButton").GetComponent<Button>();
            // The mode and difficulty come from the dropdown picks, and the panel is closed before
            // play is pressed.
            Do("click btnGame", "toggle toggleApplyChoosedGameMode", "toggle toggleFull3Game", "pick dropDownGameMode ObstacleRacing",
                "pick dropDownGameDifficulty Hard", "click btnSmallOpenAdmin", "click home_menu/playButton");

            var match = Wiring.Asset<MatchFoundDataAsset>();
            Assert.Equal((600, GameDifficulty.Hard), (match.ListGameId.Single().mapId, match.ListGameId.Single().gameDifficulty));
            // Bob sits first in the room and 31 of the places are bots.
            Assert.Equal(("u1002", 31), (match.PeopleInRoom[0].playerData.userId, match.PeopleInRoom.Count(p => p.playerType == PlayerType.Bot)));
            Assert.StartsWith("FULL_GAME_4_", match.PhotonRoomId);
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "ObstacleRacing", 30));
            Assert.True(play.interactable);
            // The match was set up without any FindMatchSingle socket event reaching the server.
            Assert.DoesNotContain(Server.Sockets.Received, call => call.Event == "FindMatchSingle");
        }

        [Fact]
        public void SavingTheLogWritesWhatWasLoggedBesideTheScreenshot()
        {
            Do("click btnSaveLog");
            // Half a second lets the files be written. Single then demands exactly one log file in
            // the folder.
            Player.Wait(0.5f);
            var log = Directory.GetFiles(Application.persistentDataPath, "ScreenShot-*.txt").Single();
            Assert.Contains("Home Menu Screen - DONE Init", File.ReadAllText(log));
            Assert.Contains("Count call request from custom server", File.ReadAllText(log));
            // The screenshot carries the log's name with a .png extension.
            Assert.True(File.Exists(Path.ChangeExtension(log, ".png")));
        }
    }
}
