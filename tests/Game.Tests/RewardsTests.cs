using System;
using System.IO;
using System.Linq;
using GameFeatures.Common.MinionData;
using Quarito.ThetaLeaderboardAPI;
using StandIn;
using Kind = StandInServer.Kind;
using ServerState = StandInServer.ServerState;
using Start;
using TMPro;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Screen;
using Xunit;

namespace Game.Tests
{
    /// <summary>What the reward tests read on screen.</summary>
    static class Shown
    {
        /// <summary>
        /// Ui.Find throws ArgumentException for a missing path, so this throws rather than
        /// returning empty text.
        /// </summary>
        public static string Text(string path) => Ui.Find(path).GetComponent<TMP_Text>().text;

        /// <summary>
        /// Turns the ArgumentException from a missing path into false, so tests can assert that
        /// something is absent.
        /// </summary>
        public static bool On(string path)
        {
            try { return Ui.Find(path) != null; }
            catch (ArgumentException) { return false; }
        }
    }

    /// <summary>The leaderboards, opened from the home popup.</summary>
    public class LeaderboardTests : GameTest
    {
        public LeaderboardTests() : base(true, "alice") => Assert.True(Player.RunUntil(AtHome, 30));

        /// <summary>
        /// Counts every leaderboard GET the server has recorded since boot, so the count only grows
        /// within a test.
        /// </summary>
        int PagesAsked => Server.State.Requests.Count(r => r == "GET /leaderboard/leaderboard");

        /// <summary>
        /// The leaderboard button sits in the popup that the settings button opens, so the two
        /// clicks must run in this order.
        /// </summary>
        void Open()
        {
            Session.Execute("click home_menu/settingsButton", TextWriter.Null);
            Session.Execute("click HomeMenuPopup/_btnLeaderboard", TextWriter.Null);
        }

        [Fact]
        public void APageWithTheOwnRowPinnedAndTheNextPageAskedWhenScrolledNearItsEnd()
        {
            Open();
            var board = Ui.Find("TrophyLeaderboard").GetComponent<TrophyLeaderboardListAdapter>();
            Assert.Equal(25, board.Data.Count);
            // The player's own row is pinned separately from the list and shows her rank, 13,
            // while the first page holds 25 rows.
            Assert.Equal("13", Shown.Text("TrophyLeaderboard/_mineItemLeaderboardView/_txtNormalRank"));
            Assert.Equal("alice", Shown.Text("TrophyLeaderboard/_mineItemLeaderboardView/_userName"));
            // Top rows show their rank in _txtTopRank, and their _txtNormalRank is not present at
            // all.
            Assert.Equal("1", Shown.Text("TrophyLeaderboard/Row_0/_txtTopRank"));
            Assert.Equal("raven", Shown.Text("TrophyLeaderboard/Row_0/_userName"));
            Assert.False(Shown.On("TrophyLeaderboard/Row_0/_txtNormalRank"));
            Assert.False(Shown.On("TrophyLeaderboard/Row_5/_userName"));

            // After one second two leaderboard requests have been made. Scrolling near the end of
            // the 25 rows asks for a third page, which brings the data to 28 rows. Row_24, the
            // 25th row, uses the normal rank text.
            Player.Wait(1);
            Assert.Equal(2, PagesAsked);
            Session.Execute("scroll TrophyLeaderboard 20", TextWriter.Null);
            Assert.Equal(3, PagesAsked);
            Assert.Equal(28, board.Data.Count);
            Assert.Equal("25", Shown.Text("TrophyLeaderboard/Row_24/_txtNormalRank"));
        }

        [Fact]
        public void AnEmptyBoardShowsNoDataAndTheUnrankedOwnRowKeepsItsPlaceholderAndNoTopRankSticker()
        {
            // Every player's trophy count is set to zero under the server lock before the board
            // opens, so the board comes back empty.
            lock (Server.State.Sync) foreach (var p in Server.State.Players) p.trophy = 0;
            Open();
            Assert.Equal("No data", Shown.Text("TrophyLeaderboard/txtNoData"));
            Assert.False(Shown.On("MinionLeaderboard/txtNoData"));
            Assert.Equal("alice", Shown.Text("TrophyLeaderboard/_mineItemLeaderboardView/_userName"));
            // An unranked own row keeps the "-" placeholder.
            Assert.Equal("-", Shown.Text("TrophyLeaderboard/_mineItemLeaderboardView/_txtNormalRank"));

            var mine = Ui.Find("TrophyLeaderboard/_mineItemLeaderboardView").GetComponent<CommonLeaderboardItemView>();
            // Setting up the row directly with a model that has only a user name shows "0" and no
            // top-rank sticker.
            mine.SetupView(new LBDataModel { profileInfo = new PlayerLBInfo { username = "alice" } }, true);
            Assert.Equal("0", Shown.Text("TrophyLeaderboard/_mineItemLeaderboardView/_txtNormalRank"));
            Assert.False(Shown.On("TrophyLeaderboard/_mineItemLeaderboardView/_txtTopRank"));
        }
    }

    /// <summary>The trophy road of a player with no box waiting.</summary>
    public class TrophyRoadTests : GameTest
    {
        /// <summary>
        /// The third argument edits the server state given to the base: it strips every box from
        /// alice's inventory.
        /// </summary>
        public TrophyRoadTests() : base(true, "alice", s => s.FindByName("alice").inventory.RemoveAll(i => i.kind == Kind.Box)) { }

        static Button Claim(int row) => Ui.Find($"Milestone_{row}/_btnClaimReward").GetComponent<Button>();

        [Fact]
        public void ClaimingAReachedMilestoneGivesItsHeroThereAndHereAndShowsItOnTheRewardScreen()
        {
            Assert.True(Player.RunUntil(AtHome, 30));
            Session.Execute("click home_menu/rankingRewardButton", TextWriter.Null);
            // Milestone 5 shows alice's current count of 260, so milestone 4 is already reached
            // and its claim button is enabled.
            Assert.Equal("260", Shown.Text("Milestone_5/_txtCurTrophyCount"));
            Assert.Equal("Neon Bramble", Shown.Text("Milestone_4/_txtRewardName"));
            Assert.True(Claim(4).interactable);

            Session.Execute("click Milestone_4/_btnClaimReward", TextWriter.Null);
            var alice = Server.State.FindByName("alice");
            // One claim updates both sides. The server records reward 10201 and adds a minion with
            // skin 3. The client asset marks the same reward as claimed and counts 5 minions.
            Assert.Contains(10201, alice.claimedRewards);
            Assert.Contains(alice.minions, m => m.skinId == 3);
            Assert.True(Wiring.Asset<UserRankingRewardDataAsset>().IsClaimedReward(10201));
            Assert.Equal(5, Wiring.Asset<MinionDataAsset>().GetMinionsCount());
            Assert.Equal("Neon Bramble", Shown.Text("OpenRewardScreen/HeroCard/_textSkinName"));
            Assert.False(Claim(4).interactable);
            Assert.Equal("Claimed", Shown.Text("Milestone_4/txtClaimed"));

            // Confirming the hero card leaves the open-box container with no current screen.
            Session.Execute("click HeroCard/_btnConfirm", TextWriter.Null);
            Assert.Null(ScreenContainer.Find("OpenBox_Container").Current);
        }

        [Fact]
        public void TheFirstMilestoneShowsTheCurrentTrophyMarkerForACountNearZero()
        {
            Assert.True(Player.RunUntil(AtHome, 30));
            // ChangeTrophy(5 - 260) moves the client count by -255, from 260 to 5. Only the client
            // asset changes, not the server.
            Wiring.Asset<UserRankingRewardDataAsset>().ChangeTrophy(5 - 260);
            Session.Execute("click home_menu/rankingRewardButton", TextWriter.Null);
            Assert.Equal("5", Shown.Text("Milestone_0/_txtCurTrophyCount"));
        }
    }

    /// <summary>The boxes the home screen opens on start.</summary>
    public class BoxTests : GameTest
    {
        public BoxTests() : base(true, "alice") => Assert.True(Player.RunUntil(AtHome, 30));

        /// <summary>
        /// Reads the server record afresh on each access.
        /// </summary>
        StandInServer.Player Alice => Server.State.FindByName("alice");

        /// <summary>
        /// First throws if the client lists no box of that type.
        /// </summary>
        static float Box(int type) => Wiring.Asset<BoxInventoryDataAsset>().ListBoxInventory.First(b => b.type == type).GetQuantity();

        void TapTheBox()
        {
            Assert.True(Player.RunUntil(() => Shown.On("BoxCard/_btnOpenBox"), 10));
            Session.Execute("click BoxCard/_btnOpenBox", TextWriter.Null);
        }

        [Fact]
        public void TappingTheBoxOpensItShowsEachRewardInTurnAndAppliesThem()
        {
            // The home screen opens on the reward screen while a box is waiting.
            Assert.IsType<OpenRewardScreen>(ScreenContainer.Find("OpenBox_Container").Current);
            TapTheBox();
            // The box count drops from 2 to 1 on both the server and the client.
            Assert.Equal(1, ServerState.Amount(Alice, Kind.Box, 1));
            Assert.Equal(1f, Box(1));

            // Rewards show one card at a time: the currency card first, then the cosmetic card, by
            // which point the currency card is gone. After opening, each client value must equal
            // the server's value.
            Assert.True(Player.RunUntil(() => Shown.On("CurrencyCard/txtCurrencyQuantity"), 5));
            Assert.Equal("Enhancer", Shown.Text("CurrencyCard/txtCurrencyName"));
            Assert.Equal(ServerState.Amount(Alice, Kind.Currency, 1),
                (long)Wiring.Asset<InventoryDataAsset>().GetCurrencyItemDataAsset(CurrencyType.Enhancer).GetValue());
            Assert.True(Player.RunUntil(() => Shown.On("CosmeticCard/_imgCosmetic"), 5));
            Assert.False(Shown.On("CurrencyCard/txtCurrencyQuantity"));
            var cosmetics = Wiring.Asset<CosmeticDataAsset>().QueryCosmeticItemWithFilter(_ => true);
            Assert.All(Alice.inventory.Where(i => i.kind == Kind.CosmeticAddIn),
                i => Assert.Equal(i.amount, cosmetics.Single(c => c.CosmeticId == i.type).GetQuantity()));
            Assert.Equal(Alice.minions.Count, Wiring.Asset<MinionDataAsset>().GetMinionsCount());
        }

        [Fact]
        public void AnOpenTheServerRefusesShowsTheErrorDialogAndKeepsTheBox()
        {
            // With every box removed from the server, the open request is refused, while the
            // client still shows its 2 boxes.
            lock (Server.State.Sync) Alice.inventory.RemoveAll(i => i.kind == Kind.Box);
            TapTheBox();
            Assert.Equal("Error", Shown.Text("DialogPopup/_txtTitle"));
            Assert.Equal("An error has occured please try again later", Shown.Text("DialogPopup/_txtContent"));
            Assert.Equal(2f, Box(1));

            // Dismissing the dialog shows no reward card and brings the box button back. The
            // Enhancer amount stays at 500.
            Session.Execute("click DialogPopup/_btnMiddle", TextWriter.Null);
            Assert.False(Shown.On("CurrencyCard/txtCurrencyQuantity"));
            Assert.True(Player.RunUntil(() => Shown.On("BoxCard/_btnOpenBox"), 5));
            Assert.Equal(500f, Wiring.Asset<InventoryDataAsset>().GetCurrencyItemDataAsset(CurrencyType.Enhancer).GetValue());
        }
    }

    /// <summary>The battle-end trophy bar's rule, through its component.</summary>
    public class TrophyBarTests : GameTest
    {
        /// <summary>
        /// A new bar is created for each test because each test gets its own instance of this
        /// class.
        /// </summary>
        readonly TrophyBarProgress bar;

        public TrophyBarTests() : base(true, "alice")
        {
            Assert.True(Player.RunUntil(AtHome, 30));
            bar = Wiring.Create<TrophyBarProgress>("TrophyBar");
        }

        /// <summary>Runs the call on the frame loop, as game code runs, then lets the loop play it out.</summary>
        static void OnLoop(Action call, float seconds)
        {
            Player.Post(call);
            Player.Wait(seconds);
        }

        [Fact]
        public void AtTheTopRankTheBarIsFullWhetherItStartsThereOrTheAnimationReachesIt()
        {
            // At 700 trophies the bar reads 700/700 and the slider is full.
            OnLoop(() => bar.SetData(700, 0), 0.1f);
            Assert.Equal("700/700", Shown.Text("TrophyBar/txtProgressValue"));
            Assert.Equal(1f, Ui.Find("TrophyBar/target").GetComponent<Slider>().normalizedValue);

            // Animating from 600 by +100 also ends at 700, full.
            OnLoop(() => bar.DoAnimationProgress(600, 100), 2);
            Assert.Equal("700/700", Shown.Text("TrophyBar/txtProgressValue"));
            Assert.StartsWith("PRIVATE", Shown.Text("TrophyBar/txtRankName"));
        }

        [Fact]
        public void AGainPastTwoMilestonesFillsEachBandInTurn()
        {
            // A predicate that always returns false samples the label on every tick for 3 seconds.
            // Animating 120 by +110 must show two full bands, 50/50 and 70/70, before it ends at
            // 10/80.
            var shown = new System.Collections.Generic.List<string>();
            Player.Post(() => bar.DoAnimationProgress(120, 110));
            Player.RunUntil(() => { shown.Add(Shown.Text("TrophyBar/txtProgressValue")); return false; }, 3);
            Assert.Contains("50/50", shown);
            Assert.Contains("70/70", shown);
            Assert.Equal("10/80", shown.Last());
        }

        [Fact]
        public void LosingABandRestartsJustBelowItAndEndsAtTheNewCount()
        {
            OnLoop(() => bar.DoAnimationProgress(160, -30), 2);
            Assert.Equal("30/50", Shown.Text("TrophyBar/txtProgressValue"));
            Assert.Equal("RECRUIT <color=#FFD15F>I</color>", Shown.Text("TrophyBar/txtRankName"));
        }
    }
}
