/*
 * Boots a signed-in player whose boxes are removed on the server, then checks the start-up's end
 * state, the home menu's figures and navigation, and a play attempt under maintenance. A second
 * class boots with no player named and ends on the login scene.
 */
using System.IO;
using System.Linq;
using MidaTra.Runtime.Features.HomeMenu;
using MidaTra.Runtime.Features.Profile;
using StandIn;
using Start;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Screen;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start-up of a signed-in player and the home screen it ends on (no box waiting, so nothing covers it).</summary>
    public class HomeTests : GameTest
    {
        /// <summary>
        /// The seed runs on the server state before the boot, so the player starts with no box in
        /// inventory.
        /// </summary>
        public HomeTests() : base(true, "alice", s => s.FindByName("alice").inventory.RemoveAll(i => i.kind == StandInServer.Kind.Box)) { }

        static ScreenContainer Main => ScreenContainer.Find("Main_Container");

        /// <summary>
        /// Reads TextMeshPro labels only; a path without one fails the test.
        /// </summary>
        static string Text(string path) => Ui.Find(path).GetComponent<TMP_Text>().text;

        [Fact]
        public void StartUpLoadsThePlayersDataAndEndsOnTheHomeMenu()
        {
            Assert.True(Player.RunUntil(AtHome, 30));
            var progress = LoadingScene.Instance.GetComponentInChildren<LoadingProgressObject>(true);
            // Once home, the progress bar is full and the loading background is hidden.
            Assert.Equal(1f, progress.GetComponentInChildren<Slider>(true).value);
            Assert.False(LoadingScene.Instance.IsShownBG());
            Assert.Equal(Constant.SCENE_HOME_WITHOUT_LOBBY, SceneManager.GetActiveScene().name);
            Assert.Equal("alice", Wiring.Asset<PlayerDataAsset>().UserName.Value);
            Assert.Contains("GET /rivals/profile", Server.State.Requests);
            Assert.True(PartyService.Instance.IsJoinWaitingRoom);
        }

        [Fact]
        public void HomeMenuShowsRankTrophiesAndCurrenciesAndItsButtonsOpenTheirScreens()
        {
            Assert.True(Player.RunUntil(AtHome, 30));
            // The 260 trophies match the seeded server value, shown over 300.
            Assert.Equal("260/300", Text("home_menu/_txtTrophyAmount"));
            Assert.StartsWith("RECRUIT", Text("home_menu/_txtRankName"));
            Assert.Equal("300", Text("Coin/txtCurrency"));
            Assert.Equal("500", Text("Enhancer/txtCurrency"));

            Session.Execute("click home_menu/profileButton", TextWriter.Null);
            Assert.IsType<UserProfileScreen>(Main.Current);
            Assert.Equal("alice", Text("user_profile/nicknameText"));

            // Escape pops the profile screen, and after a settle the home menu is current again.
            Keys.Press(KeyCode.Escape);
            Player.Settle();
            Assert.IsType<HomeMenuScreen>(Main.Current);
        }

        [Fact]
        public void PlayBlockedByMaintenanceShowsTheNoticeAndLeavesPlayAndCancelUsable()
        {
            Assert.True(Player.RunUntil(AtHome, 30));
            // The maintenance flag is read when play is clicked, so setting it after start-up is
            // enough.
            Server.State.Data.version.maintenance.findMatch = true;
            Session.Execute("click home_menu/playButton", TextWriter.Null);
            Assert.Equal("Server Maintenance", Text("DialogPopup/_txtTitle"));
            // After the notice, play stays clickable, cancel stays enabled, and no find-match call
            // reaches the server's sockets.
            Assert.True(Ui.Find("home_menu/playButton").GetComponent<Button>().interactable);
            Assert.True(Main.Current.GetComponentsInChildren<Button>(true).Single(b => b.name == "btnCancelFindMatch").enabled);
            Assert.DoesNotContain(Server.Sockets.Received, call => call.Event == "FindMatchSingle");
        }
    }

    public class SignedOutStartTests : GameTest
    {
        /// <summary>
        /// No player is named, so no one is signed in at boot.
        /// </summary>
        public SignedOutStartTests() : base(true, null) { }

        [Fact]
        public void NoSignedInPlayerIsSentToTheLoginScene()
        {
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == Constant.SCENE_LOGIN, 30));
            Assert.False(Wiring.Asset<AccessTokenDataAsset>().IsTokenStringValid());
            // Nothing is pushed on the main container while the login scene is shown.
            Assert.Null(ScreenContainer.Find("Main_Container").Current);
        }
    }
}
