/*
 * The constructor waits until the loading controller reports all of its data assets done. The
 * tests then change the server's state, reload through the controller's load event or a full quit
 * and boot, and inspect the assets. Covered: the server values landing in each asset, cosmetic and
 * hero selection rules, retries on a server error, and a versioned config cache kept across
 * starts.
 */
using System.Linq;
using GameFeatures.Common.MinionData;
using StandIn;
using Item = StandInServer.Item;
using Start;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start-up's data: every asset loaded from the server, and the rules of the loads.</summary>
    public class DataLoadTests : GameTest
    {
        public DataLoadTests() : base(true, "alice") => Assert.True(Player.RunUntil(AllLoaded, 30));

        static LoadingDataController Loader => Object.FindObjectOfType<LoadingDataController>();

        /// <summary>
        /// Reads the controller's private dataAssets array by reflection, so AllLoaded checks
        /// exactly the assets the controller loads.
        /// </summary>
        static DataAsset[] Assets => (DataAsset[])typeof(LoadingDataController)
            .GetField("dataAssets", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Loader);

        /// <summary>
        /// Before the controller exists the load counts as not done.
        /// </summary>
        static bool AllLoaded() => Loader != null && Assets.All(a => a.IsDoneLoadData()) && !LoadingScene.Instance.IsLoading;

        StandInServer.Player Alice => Server.State.FindByName("alice");

        /// <summary>Loads the data again as the game does (the load event of the loading controller).</summary>
        static void Reload()
        {
            ((GameEventVoidSO)Wiring.Channel(typeof(GameEventVoidSO), "_loadDataEvent")).Raise();
            Assert.True(Player.RunUntil(AllLoaded, 30));
        }

        [Fact]
        public void StartUpLoadsEveryAssetWithTheServersValuesAndSplitsTheInventory()
        {
            var player = Wiring.Asset<PlayerDataAsset>();
            Assert.Equal("alice", player.UserName.Value);
            Assert.Equal(42, player.BattleCount);
            Assert.Equal(260, Wiring.Asset<UserRankingRewardDataAsset>().CurUserTrophy);
            Assert.Equal(Server.State.Data.rankingRewardConfigs.rewardConfig.Count, Wiring.Asset<RankingRewardDataAsset>().RewardCount);
            Assert.True(Wiring.Asset<RemoteDataAsset>().IsLoadHomeWithoutLobby);
            Assert.Equal(4, Wiring.Asset<MinionDataAsset>().GetMinionsCount());
            Assert.Equal(0, player.SkinUsing);

            var inventory = Wiring.Asset<InventoryDataAsset>();
            // One server inventory ends up in several assets: currencies by type, boxes by type
            // with their counts, and cosmetics by id with their quantity.
            Assert.Equal(300f, inventory.GetCurrencyItemDataAsset(CurrencyType.Coin).GetValue());
            Assert.Equal(500f, inventory.GetCurrencyItemDataAsset(CurrencyType.Enhancer).GetValue());
            Assert.Equal(new[] { (1, 2f), (2, 1f) }, Wiring.Asset<BoxInventoryDataAsset>().ListBoxInventory.Select(b => (b.type, b.GetQuantity())));
            var cosmetics = Wiring.Asset<CosmeticDataAsset>().QueryCosmeticItemWithFilter(_ => true);
            Assert.Equal(2, cosmetics.Single(c => c.CosmeticId == 10000001).GetQuantity());
        }

        [Fact]
        public void AnInventoryEntryOfAnUnknownCosmeticIsDropped()
        {
            // An entry of the cosmetic kind whose id has no entry in the cosmetic data.
            lock (Server.State.Sync) Alice.inventory.Add(new Item { kind = 3, type = 99999999, amount = 1 });
            Reload();
            var cosmetics = Wiring.Asset<CosmeticDataAsset>().QueryCosmeticItemWithFilter(_ => true);
            Assert.DoesNotContain(cosmetics, c => c.CosmeticId == 99999999);
            Assert.Contains(cosmetics, c => c.CosmeticId == 10000001);
        }

        [Fact]
        public void TheSelectedHeroIsUsedAndWithNoneSelectedTheFirstHero()
        {
            lock (Server.State.Sync) Alice.selectedMinion = "m103";
            Reload();
            // Hero m103 gives SkinUsing 4. With no hero selected it falls back to 0, the first
            // hero.
            Assert.Equal(4, Wiring.Asset<PlayerDataAsset>().SkinUsing);

            lock (Server.State.Sync) Alice.selectedMinion = null;
            Reload();
            Assert.Equal(0, Wiring.Asset<PlayerDataAsset>().SkinUsing);
        }

        [Fact]
        public void AServerErrorIsRetriedThreeTimesThenTheLoadGivesUp()
        {
            // Without the player's record the profile request fails each time. With the request
            // log cleared, 4 GETs within 6 seconds are the first try plus three retries, after
            // which the asset stays not done.
            lock (Server.State.Sync) Server.State.Players.Remove(Alice);
            Server.State.Requests.Clear();
            var player = Wiring.Asset<PlayerDataAsset>();
            player.CheckAndLoadDataServer();
            Player.Wait(6f);
            Assert.Equal(4, Server.State.Requests.Count(r => r == "GET /rivals/profile"));
            Assert.False(player.IsDoneLoadServerData());
        }

        [Fact]
        public void ACachedConfigIsKeptWhileTheServersVersionIsUnchangedAndTheSaveKeepsItForTheNextStart()
        {
            var configs = Server.State.Data.rankingRewardConfigs;
            int first = configs.rewardConfig[1].trophyPoint;
            // The server's config changes while its version stays the same, so the client must
            // keep its cached value.
            configs.rewardConfig[1].trophyPoint = first + 5;
            Wiring.Asset<SettingDataAsset>().SetBGMValue(0.5f);

            Session.Execute("quit", System.IO.TextWriter.Null);
            // Booting on the same data folder reads back the cached config and the saved settings,
            // including the BGM volume set on the mixer.
            Session.Boot(new Options { DataFolder = DataFolder, ServerUrl = Server.BaseUrl, Player = "alice" });
            Assert.True(Player.RunUntil(AllLoaded, 30));
            Assert.Equal(first, Wiring.Asset<RankingRewardDataAsset>().GetMilestoneRewardByIndex(1).trophyPoint);
            Assert.True(Wiring.Asset<AudioMixer>().GetFloat("VolumeBGM", out var volume));
            Assert.Equal(Quarito.Utils.ParseFloatToAudioMixerVolume(0.5f), volume);

            // A new version makes the next load take the server's changed value.
            configs.version = "2";
            Reload();
            Assert.Equal(first + 5, Wiring.Asset<RankingRewardDataAsset>().GetMilestoneRewardByIndex(1).trophyPoint);
        }
    }
}
