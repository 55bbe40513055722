/*
 * Each test enters a match through MatchTests.MatchFound, then waits on scenes, screen text, the
 * Quantum game state and the server's records. Outcomes are forced through the running game's
 * LocalPlayerWins, a raised lose event, shifted pause times and a dropped Photon connection.
 * Covered cases: a won match from the battle-end count to the server's reward; a lost round
 * leading to spectating and out; end states clearing the drop handling; a missing or refused
 * reward returning home; and a timeout drop rejoined from the saved frame. The server's record is
 * read under its Sync lock.
 */
using System.Collections.Generic;
using System.Linq;
using Photon.Deterministic;
using DisconnectCause = Photon.Realtime.DisconnectCause;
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
    /// <summary>A match's end: round over, the reward, spectating and stopping, pauses, drops and the fast reconnect.</summary>
    public class BattleEndTests : GameTest
    {
        public BattleEndTests() : base(true, "alice") => Assert.True(Player.RunUntil(AtHome, 30));

        /// <summary>
        /// The signed-in player's id as the client holds it, compared with the winner lists.
        /// </summary>
        static string Me => Wiring.Asset<PlayerDataAsset>().UserId;
        static MatchFoundDataAsset MatchData => Wiring.Asset<MatchFoundDataAsset>();
        static int Trophies => Wiring.Asset<UserRankingRewardDataAsset>().CurUserTrophy;
        /// <summary>
        /// The same player's record on the server, read before and after the match for its
        /// increments.
        /// </summary>
        StandInServer.Player Alice => Server.State.FindByName("alice");

        static bool InScene(string name) => SceneManager.GetActiveScene().name == name;

        /// <summary>
        /// Battle-end labels may be legacy UI Text or TextMeshPro, so the legacy component is tried
        /// first.
        /// </summary>
        static string Text(string path)
        {
            var go = Ui.Find(path);
            return go.TryGetComponent<Text>(out var text) ? text.text : go.GetComponent<TMP_Text>().text;
        }

        /// <summary>
        /// Matches against the whole screen dump, so expected text carries the dump's own quotes
        /// and brackets.
        /// </summary>
        static bool Shows(string text) => Ui.Screen().Contains(text);

        [Fact]
        public void AWonMatchGoesRoundByRoundToTheRewardTheServerComputesFromItsRanksAndBackHome()
        {
            // Baselines taken before the match, so the server's changes can be checked as
            // differences.
            int trophies = Trophies, victories = Alice.stats.victory, rounds = Alice.stats.winRound;
            long exp = Alice.exp;
            MatchTests.MatchFound(7, 200, 400, 600);
            Assert.True(Player.RunUntil(() => InScene(Constant.SCENE_BATTLE_END), 60));
            Assert.Equal(4, Wiring.Asset<RoundOverData>().listWinPlayer.Count);
            Assert.Contains(Me, Wiring.Asset<RoundOverData>().listWinPlayer);
            Assert.Equal(4, MatchData.PeopleInRoom.Count(p => p.playerInRoomType == PlayerInRoomType.Spectator));
            var counts = new List<string>();
            float fell = -1f, counted = -1f;
            Assert.True(Player.RunUntil(() =>
            {
                // Notes the time the first battle-end character stops being kinematic and starts
                // to fall.
                if (fell < 0f && Object.FindObjectsOfType<CharacterBattleEnd>().Any(c => !c.GetComponent<Rigidbody>().isKinematic)) fell = Time.time;
                // txtRemain reads like <size…><color=yellow>8</color></size> Remain!. Splitting on
                // both brackets gives "", "size…", "", "color=yellow", "8", so index 4 is the
                // count; it is null when the text is shorter.
                var count = Text("txtRemain").Split('>', '<').ElementAtOrDefault(4);
                // Only changes are logged, so counts holds each shown value once and in order. The
                // second value's time marks the first drop.
                if (count != null && counts.LastOrDefault() != count)
                {
                    counts.Add(count);
                    if (counts.Count == 2) counted = Time.time;
                }
                return count == "4";
            }, 10));
            // One drop per fallen player, 8 down to 4, matched by four fall sounds.
            Assert.Equal(new[] { "8", "7", "6", "5", "4" }, counts);
            Assert.Equal(4, Session.HostEvents.Count(e => e == "play fallSound on sfxFallPlayer"));
            // The first drop must come more than a quarter second after the first fall began, not
            // at the same moment.
            Assert.True(counted - fell > 0.25f);
            Assert.Equal(("0", "4"), (Text("txtNumberRemaining1"), Text("txtNumberRemaining0")));
            Assert.Equal(0f, Ui.Find("progressBar").GetComponent<Slider>().value);

            // The second round (index 1) holds only the four winners, and its Photon room has a
            // single client.
            Assert.True(Player.RunUntil(() => QuantumRunner.Default?.Game.Configurations.Runtime.currentRound == 1, 30));
            Assert.Equal(4, QuantumRunner.Default.Game.Configurations.Runtime.listPlayerData.Length);
            Assert.Equal(1, PhotonCloud.FindRoom("STAGING_m1_1").PlayerCount);
            Assert.True(Player.RunUntil(() => InScene(Constant.SCENE_BATTLE_END) && Shows("<color=yellow>2</color></size> Remain!"), 60));
            Assert.Equal(0.5f, Ui.Find("progressBar").GetComponent<Slider>().value);

            Assert.True(Player.RunUntil(() => Shows("WINNER WINNER CHICKEN DINNER!"), 60));
            Assert.Equal(new[] { Me }, Wiring.Asset<RoundOverData>().listWinPlayer);
            Assert.True(Player.RunUntil(() => InScene(Constant.SCENE_BATTLE_END_REWARD) && Shows("_txtTrophyReward: \"+30\""), 30));
            Assert.Equal(trophies + 30, Trophies);
            // The server's record is read under Sync. Trophies, exp, one victory and three won
            // rounds, the match id and the EndBattleSingle call must all be there.
            lock (Server.State.Sync)
            {
                Assert.Equal((trophies + 30, exp + 50), (Alice.trophy, Alice.exp));
                Assert.Equal((victories + 1, rounds + 3), (Alice.stats.victory, Alice.stats.winRound));
                Assert.Equal(new[] { "m1" }, Alice.matches);
                Assert.Contains(Server.Sockets.Received, call => call.Event == "EndBattleSingle" && call.Player == Alice);
            }

            Session.Execute("click btnHome", System.IO.TextWriter.Null);
            Assert.True(Player.RunUntil(() => AtHome() && PartyService.Instance.IsJoinWaitingRoom, 30));
        }

        [Fact]
        public void AnEliminatedPlayerSpectatesTheNextRoundAndStoppingWatchingLeavesForTheReward()
        {
            MatchTests.MatchFound(7, 200, 400, 600);
            Assert.True(Player.RunUntil(() => QuantumRunner.Default != null, 30));
            // Losing the round puts the local player out, so the next round is watched rather than
            // played.
            QuantumRunner.Default.Game.LocalPlayerWins = false;
            Assert.True(Player.RunUntil(() => QuantumRunner.Default?.Game.Session.GameMode == DeterministicGameMode.Spectating && Shows("[btnStopWatching]"), 60));
            Assert.Equal(PlayerInRoomType.Spectator, MatchData.GetRoomPlayerDataByUserId(Me).playerInRoomType);
            // The followed target is a bot, shown by its name label.
            Assert.True(Player.RunUntil(() => Shows("playerName: \"Bot "), 5));
            Assert.Contains("\"SPECTATING\"", Ui.Screen());
            Assert.Contains("\"TAP TO FOLLOW THE NEXT PLAYER\"", Ui.Screen());

            // The loading scene's callbacks, still there after the switch began, take part in the cancel.
            Wiring.Create<CustomCallbacks>("CustomCallbacks").Set("isCallLoadScene", true);
            Player.Settle();
            Ui.Click(Ui.Find("btnStopWatching"));
            // Stopping leaves the round at once, so one second is enough, and the runner and
            // Photon room are gone.
            Assert.True(Player.RunUntil(() => InScene(Constant.SCENE_BATTLE_END_REWARD), 1));
            Assert.Null(QuantumRunner.Default);
            Assert.False(PhotonManager.Instance.IsInRoom);
            Assert.True(Player.RunUntil(() => Shows("_txtTrophyReward: \"-10\""), 30));
        }

        [Fact]
        public void TheViewsFollowTheRoundsEndStatesAndItsLastStopsTheDropHandling()
        {
            MatchTests.MatchFound(7, 200, 400, 600);
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.Playing, 30));
            // The lose event alone shows the spectating controls. ReconnectInfo still holds the
            // user id, so a drop could still be rejoined.
            QuantumRunner.Default.Game.Raise(new EventOnLocalPlayerLose());
            Player.Settle();
            Assert.Contains("[btnStopWatching]", Ui.Screen());
            Assert.Contains("\"TAP TO FOLLOW THE NEXT PLAYER\"", Ui.Screen());
            Assert.NotEmpty(Wiring.Asset<ReconnectInfo>().UserId);
            // Each later state follows within a second and removes one part of the spectating
            // view. At EVENT_GAMEOVER the reconnect id is cleared.
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.Ending, 30));
            Assert.DoesNotContain("btnStopWatching", Ui.Screen());
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.Complete, 1));
            Assert.DoesNotContain("TAP TO FOLLOW", Ui.Screen());
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.EVENT_GAMEOVER, 1));
            Assert.Empty(Wiring.Asset<ReconnectInfo>().UserId);
        }

        [Fact]
        public void ARewardThatNeverComesIsGivenUpAfterSevenSecondsAndARefusedOneShowsTheErrorBothGoingHome()
        {
            int trophies = Trophies;
            // Opening the reward scene with no match played means no reward data ever arrives.
            AddressablesManager.LoadSceneAsync(Constant.SCENE_BATTLE_END_REWARD);
            // At 6.5 seconds the scene is still up with no load running. It must be gone by 7.5,
            // so the give-up falls in between.
            Player.Wait(6.5f);
            Assert.True(InScene(Constant.SCENE_BATTLE_END_REWARD) && !LoadingScene.Instance.IsLoading);
            Assert.True(Player.RunUntil(() => !InScene(Constant.SCENE_BATTLE_END_REWARD), 1));
            Assert.True(Player.RunUntil(AtHome, 30));

            // m1 is the id the next match gets, as the won-match test's record shows. Listing it
            // beforehand makes the server refuse that reward, and trophies stay unchanged.
            lock (Server.State.Sync) Alice.matches.Add("m1");
            MatchTests.MatchFound(7, 200);
            Assert.True(Player.RunUntil(() => Shows("\"An error has occured! Your reward will be added later.\""), 60));
            Assert.Contains("\"Error\"", Ui.Screen());
            Assert.True(Player.RunUntil(AtHome, 30));
            Assert.Equal(trophies, Trophies);
        }

        [Fact]
        public void APauseLongerThanItsLimitDisconnectsAndReloadsTheGame()
        {
            // Moves the stored pause time back by secondsAway before resuming. Whether a load is
            // running right after resume tells whether the limit was passed; then the game is
            // allowed to return home.
            bool Resume(int secondsAway)
            {
                Player.Pause(true);
                var pause = Wiring.Asset<RarelyUsedDataAsset>();
                pause.SetTimePauseGame(pause.timePauseGame - secondsAway);
                Player.Pause(false);
                bool reloading = LoadingScene.Instance.IsLoading;
                Assert.True(Player.RunUntil(AtHome, 30));
                return reloading;
            }

            // The start's pause: the app away a second past a home limit of none.
            var remote = Wiring.Asset<RemoteDataAsset>();
            // The client reloads its remote config to get a home limit of 0. The server's value is
            // then set back to 600, which the client picks up only on its next load.
            Server.State.Data.remoteConfig["pauseApp"]["maxTimePauseHome"] = 0;
            remote.CheckAndLoadDataServer(true);
            Assert.True(Player.RunUntil(() => remote.MaxTimePauseHome == 0, 10));
            Server.State.Data.remoteConfig["pauseApp"]["maxTimePauseHome"] = 600;
            var home = UnityScreenNavigator.Runtime.Core.Screen.ScreenContainer.Find("Main_Container").Current;
            // One second away passes a limit of 0, so the game reloads and a new home screen
            // replaces the old one.
            Session.Execute("pause 1", System.IO.TextWriter.Null);
            Assert.True(Player.RunUntil(AtHome, 30));
            Assert.NotSame(home, UnityScreenNavigator.Runtime.Core.Screen.ScreenContainer.Find("Main_Container").Current);

            // That reload fetched 600 as the home limit: 200 seconds away keeps the game, 700
            // reloads it.
            Assert.False(Resume(200));
            Assert.True(Resume(700));
            // While finding a match, 200 seconds away reloads, though it is under the home limit.
            PlayerDataAsset.ChangeMainPlayerStatus(PlayerStatus.FindMatch);
            Assert.True(Resume(200));
        }

        [Fact]
        public void APhotonDropInARoundSavesItsFrameAndTheFastReconnectRejoinsTheRoomAndResumesFromIt()
        {
            MatchTests.MatchFound(7, 600, 400, 200);
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.Playing, 30));
            var dropped = QuantumRunner.Default.Game;
            // A marker in the verified frame, which later shows the rejoined game resumed from the
            // saved frame and not from a fresh start.
            dropped.Frames.Verified.SetSingleton(new TeamPointComp { TeamAPoint = 7 });
            PhotonCloud.Drop(DisconnectCause.ClientTimeout);
            Assert.True(Player.RunUntil(() => Shows("\"Connection Lost\""), 5));
            var info = Wiring.Asset<ReconnectInfo>();
            // The drop saved a frame, left the room and offers a reconnect.
            Assert.True(info.CanReconnect());
            Assert.False(PhotonManager.Instance.IsInRoom);

            // The dialog's middle button starts the fast reconnect, which must bring a new game
            // instance within 10 seconds.
            Ui.Click(Ui.Find("DialogPopup/_btnMiddle"));
            Assert.True(Player.RunUntil(() => QuantumRunner.Default != null && QuantumRunner.Default.Game != dropped, 10));
            var game = QuantumRunner.Default.Game;
            // The resumed game starts at the saved frame or the next one, keeps the marker and all
            // eight players, and is back in the first round's room.
            Assert.InRange(game.Frames.Verified.Number, info.FrameNumber, info.FrameNumber + 1);
            Assert.True(game.Frames.Verified.TryGetSingleton(out TeamPointComp points) && points.TeamAPoint == 7);
            Assert.Equal((GameState.Playing, 8), (game.State, game.PlayerEntities().Count));
            Assert.True(PhotonManager.Instance.IsInRoom);
            Assert.Equal("STAGING_m1_0", PhotonManager.Instance.CurrentRoom.Name);
            Assert.True(Player.RunUntil(() => !LoadingScene.Instance.IsLoading && GameStateObserver.CurrentState == GameState.Ending, 30));
        }

        [Fact]
        public void AfterTheFastReconnectTheRejoinedRoundShowsItsControlsAndTheJoystickMovesThePlayer()
        {
            MatchTests.MatchFound(7, 600);
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.Playing, 30));
            var dropped = QuantumRunner.Default.Game;
            PhotonCloud.Drop(DisconnectCause.ClientTimeout);
            Assert.True(Player.RunUntil(() => Shows("\"Connection Lost\""), 5));
            Session.Execute("click DialogPopup/_btnMiddle", System.IO.TextWriter.Null);
            // Waits for a new started game with a player view, so the controls are in place before
            // the drag.
            Assert.True(Player.RunUntil(() => QuantumRunner.Default?.Game != dropped && GameStateObserver.IsGameStarted() && Object.FindObjectOfType<PlayerEntityView>() != null, 10));
            QuantumRunner.Default.Game.AutoStep = false;
            Player.Settle();

            var view = CameraTargetLocator.GetCurrentTargetForCamera().transform;
            var before = view.position;
            Session.Execute("drag joystick 100 0 0.5", System.IO.TextWriter.Null);
            // The drag to the right must move the camera's target over half a unit along x; the
            // message shows both positions on failure.
            Assert.True(view.position.x > before.x + 0.5f, $"{before} to {view.position}");
        }
    }
}
