using System.Collections.Generic;
using System.Linq;
using Photon.Deterministic;
using Quantum;
using StandIn;
using Start;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>A found match's round: its loading, room and start, then the mini-game's input, HUD, cameras and character views.</summary>
    public class MatchTests : GameTest
    {
        public MatchTests() : base(true, "alice") => Assert.True(Player.RunUntil(AtHome, 30));

        static string Me => Wiring.Asset<PlayerDataAsset>().UserId;
        static MatchFoundDataAsset MatchData => Wiring.Asset<MatchFoundDataAsset>();
        static QuantumGame Game => QuantumRunner.Default.Game;
        static Frame F => Game.Frames.Verified;
        static EntityRef Local => Game.GetPlayerEntity(0);

        static bool Shows(string path) => Ui.Screen().Contains(path) && Ui.Find(path) != null;

        static string Text(string path)
        {
            var go = Ui.Find(path);
            return go.TryGetComponent<Text>(out var text) ? text.text : go.GetComponent<TMP_Text>().text;
        }

        /// <summary>The match data as FindMatchService.HandleMatchFound fills it (the local human first, then other humans, then bots), and the round's scene loaded as the found match loads it.</summary>
        static void MatchFound(int humans, int bots, params int[] maps)
        {
            var people = new List<RoomPlayerData>
            {
                new RoomPlayerData { playerData = new PlayerFindMatchModel { userId = Me, userName = "alice", glowCosmeticID = 1 }, playerInRoomType = PlayerInRoomType.Player },
            };
            for (int i = 1; i < humans; i++)
                people.Add(new RoomPlayerData { playerData = new PlayerFindMatchModel { userId = "u" + (2000 + i) }, playerInRoomType = PlayerInRoomType.Player });
            for (int i = 0; i < bots; i++)
                people.Add(new RoomPlayerData
                {
                    playerData = new PlayerFindMatchModel { userId = "bot" + i }, playerType = PlayerType.Bot, brainLevel = 1, playerInRoomType = PlayerInRoomType.Player,
                });
            MatchData.SetDataMatchFound(new MatchFoundDataModel
            {
                roomID = "m1", currentRound = 0, photonRegionToConnect = CloudRegionCode.asia,
                listGame = maps.Select(m => new GameDataModel { mapId = m }).ToList(),
                listUserIdExpectedInRound = people.Select(p => p.UserId).ToList(),
                peopleInRoom = people, listMaxPlayerPerRound = new List<int> { 8, 4, 2 },
            });
            MatchData.IsRealMatch = true;
            PhotonManager.Instance.IsOfflineMode = false;
            AddressablesManager.LoadSceneAsync(Constant.SCENE_LOADING_GAME, LoadSceneMode.Additive, true, 100);
        }

        /// <summary>A round of eight on the map, held in its Playing state.</summary>
        static QuantumGame Play(int map)
        {
            MatchFound(1, 7, map);
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.Playing, 30));
            Game.AutoStep = false;
            Player.Settle();
            return Game;
        }

        static void Raise(EventBase e)
        {
            Game.Raise(e);
            Player.Settle();
        }

        [Fact]
        public void AFoundMatchLoadsTheRoundForTheRealPlayerCountJoinsItsRoomAndStartsTheGameOnItsMap()
        {
            MatchFound(1, 2, 200, 400, 600);
            Assert.True(Player.RunUntil(() => !SceneManager.GetSceneByName(Constant.SCENE_HOME_WITHOUT_LOBBY).isLoaded, 10));
            var loading = Ui.Screen();
            Assert.Contains("scene " + Constant.SCENE_LOADING_GAME, loading);
            Assert.Contains("\"Falling Tiles\"", loading);
            Assert.Contains("\"Tile Fall\"", loading);
            Assert.Contains("\"Stay on the tiles\"", loading);

            Assert.True(Player.RunUntil(() => QuantumRunner.Default != null, 30));
            var room = PhotonCloud.FindRoom("STAGING_m1_1", "asia");
            Assert.Equal(1, room.PlayerCount);
            Assert.Equal(true, room.Properties["isStartGame"]);
            Assert.Equal(new byte[] { 2, 1 }, room.Events.Select(e => e.Code));
            Assert.Equal(1, MatchData.CurrentRound);

            var config = Game.Configurations.Runtime;
            Assert.Equal(((MapAsset)Wiring.FindAsset("Map_TileFall")).Settings.Guid, config.Map.Id);
            Assert.Equal(new[] { Me, "bot0", "bot1" }, config.listPlayerData.Select(p => p.UserId));
            Assert.Equal(new[] { true, false, false }, config.listPlayerData.Select(p => p.IsPlayer));
            Assert.Equal((1, 4), (config.currentRound, config.maxPlayerThisRound));
            Assert.Equal(DeterministicGameMode.Multiplayer, Game.Session.GameMode);

            Assert.True(Player.RunUntil(() => !SceneManager.GetSceneByName(Constant.SCENE_LOADING_GAME).isLoaded, 5));
            Assert.Equal("TileFall", SceneManager.GetActiveScene().name);
            Assert.True(Player.RunUntil(() => PlayerEntityView.NetworkPlayerEntityViews.Count == 3, 5));
            Assert.Equal(Me, Game.PlayerData[0].UserId);
            Assert.Equal(Me, (string)F.Get<RuntimePlayerDataComp>(Local).UserId);
            Assert.Equal(Local, CameraTargetLocator.GetCurrentTargetForCamera().EntityView.EntityRef);
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.GameOver, 30));
        }
    }
}
