using System.IO;
using StandIn;
using Start;
using UnityEngine.SceneManagement;
using UnityScreenNavigator.Runtime.Core.Modal;
using Xunit;
using TutorialStep = TutorialDataModel.TutorialStep;

namespace Game.Tests
{
    /// <summary>A new player's first launch, and the home screen's guided steps of the tutorial's battles.</summary>
    public class TutorialTests : GameTest
    {
        public TutorialTests() : base(true, "newbie") { }

        static TutorialDataAsset Progress => Wiring.Asset<TutorialDataAsset>();

        Session Restart(Session running)
        {
            running.Execute("quit", TextWriter.Null);
            var session = Session.Boot(new Options { DataFolder = DataFolder, ServerUrl = Server.BaseUrl });
            Assert.True(Player.RunUntil(AtHome, 30));
            Player.Wait(0.5f);
            return session;
        }

        [Fact]
        public void ANewPlayerGoesToTheTutorialThenHomeWhereTheGuidedStepsNotPassedRunInTheirOrder()
        {
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == Constant.SCENE_TUTORIAL, 30));
            Assert.Null(ModalContainer.Find("Modal_Container").Current);
            Progress.OnDoneTutSceneStep();

            var home = Restart(Session);
            Assert.Equal(Constant.SCENE_HOME_WITHOUT_LOBBY, SceneManager.GetActiveScene().name);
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
            // After the first battle Play is forced: the only button above the overlay, the hand on it.
            Ui.Find("imgBlockRayCastHightlight/playButton/hand_guild_to_click(Clone)");

            Server.State.FindByName("Newbie").stats.battle = 1;
            Restart(home);
            Assert.Null(ModalContainer.Find("Modal_Container").Current);
            Assert.Throws<System.ArgumentException>(() => Ui.Find("imgBlockRayCastHightlight/playButton"));
            Ui.Find("home_menu/playButton/hand_guild_to_click(Clone)");
        }
    }
}
