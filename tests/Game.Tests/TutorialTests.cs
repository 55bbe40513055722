using System;
using System.IO;
using System.Linq;
using StandIn;
using Start;
using UnityEngine.SceneManagement;
using UnityScreenNavigator.Runtime.Core.Modal;
using Xunit;
using TutorialStep = TutorialDataModel.TutorialStep;

namespace Game.Tests
{
    /// <summary>A new player's first launch: the tutorial scene, the first battle, then the home screen's guided steps of the tutorial's battles.</summary>
    public class TutorialTests : GameTest
    {
        public TutorialTests() : base(true, "newbie") { }

        static TutorialDataAsset Progress => Wiring.Asset<TutorialDataAsset>();
        static MatchFoundDataAsset Match => Wiring.Asset<MatchFoundDataAsset>();

        static bool Loaded(string scene) => SceneManager.GetSceneByName(scene).isLoaded;

        Session Restart(Session running, Func<bool> at)
        {
            running.Execute("quit", TextWriter.Null);
            var session = Session.Boot(new Options { DataFolder = DataFolder, ServerUrl = Server.BaseUrl });
            Assert.True(Player.RunUntil(at, 30));
            Player.Wait(0.5f);
            return session;
        }

        [Fact]
        public void ANewPlayerGoesFromTheTutorialSceneThroughTheFirstBattleHomeWhereTheGuidedStepsNotPassedRunInTheirOrder()
        {
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == Constant.SCENE_TUTORIAL, 30));
            Assert.Null(ModalContainer.Find("Modal_Container").Current);
            // The tutorial's run over, its scene is passed and the first battle is made offline: the player and the tutorial's bots on its maps.
            Assert.True(Player.RunUntil(() => Loaded(Constant.SCENE_LOADING_GAME_TUTORIAL), 30));
            Assert.True(Progress.IsPassStep(TutorialStep.TutorialSceneDone));
            Assert.Equal(("600 400 100", 7), (string.Join(" ", Match.ListGameId.Select(g => g.mapId)), Match.GetBotInRoomCount()));

            // Started again before its end, the first battle loads again; its maps show the in-game steps.
            var battle = Restart(Session, () => Loaded(Constant.SCENE_LOADING_GAME_TUTORIAL));
            Assert.False(Progress.IsPassStep(TutorialStep.Battle1Done));
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == "ObstacleRacing", 30));
            Player.Wait(1f);
            Assert.Contains("\"Move with the joystick, jump with the jump button\"", Ui.Screen());
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == Constant.SCENE_BATTLE_END_REWARD, 300));
            Assert.True(Progress.IsPassStep(TutorialStep.Battle1Done));
            Assert.True(Player.RunUntil(() => Server.State.Events.Any(e => e.eventName == "ob_end_battle_1"), 5));
            battle.Execute("click btnHome", TextWriter.Null);
            Assert.True(Player.RunUntil(AtHome, 30));
            Player.Wait(0.5f);

            var home = battle;
            home.Execute("click BetaNoticePopup/_btnConfirm", TextWriter.Null);
            Assert.Contains("[_btnConfirm] (off)", Ui.Screen());
            home.Execute("toggle BetaNoticePopup/_toggleAgreeTerm", TextWriter.Null);
            home.Execute("click BetaNoticePopup/_btnConfirm", TextWriter.Null);
            Assert.Contains("Welcome to the waiting room!", Ui.Screen());
            Player.Wait(1.2f);
            home.Execute("click dialog_message_tutorial/close", TextWriter.Null);
            Player.Wait(0.5f);
            Assert.True(Progress.IsPassStep(TutorialStep.IntroduceLobby));
            Assert.False(Progress.IsPassStep(TutorialStep.ChangeName));
            home.Execute("type change_name_profile/inputField Newbie", TextWriter.Null);
            home.Execute("click change_name_profile/confirmButton", TextWriter.Null);
            Player.Wait(0.5f);
            Assert.True(Progress.IsPassStep(TutorialStep.ChangeName));
            // In the tutorial's first section Play is forced: the only button above the overlay, the hand on it;
            // it leads to the offline search, whose local match is the tutorial's next battle.
            Ui.Find("imgBlockRayCastHightlight/playButton/hand_guild_to_click(Clone)");
            home.Execute("click imgBlockRayCastHightlight/playButton", TextWriter.Null);
            Assert.True(Player.RunUntil(() => Loaded(Constant.SCENE_LOADING_GAME_TUTORIAL), 30));
            Assert.Equal(200, Match.ListGameId[0].mapId);
            Assert.DoesNotContain(Server.Sockets.Received, call => call.Event == "FindMatchSingle");

            Server.State.FindByName("Newbie").stats.battle = 2;
            Restart(home, AtHome);
            Assert.Null(ModalContainer.Find("Modal_Container").Current);
            Assert.Throws<ArgumentException>(() => Ui.Find("imgBlockRayCastHightlight/playButton"));
            Ui.Find("home_menu/playButton/hand_guild_to_click(Clone)");
        }
    }
}
