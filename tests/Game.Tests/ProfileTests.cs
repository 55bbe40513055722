/*
 * Drives a signed-in player from the home screen through the profile, rename, settings, logout,
 * music and rating flows, and a guest through linking an email. Each test sends click, type and
 * slide commands to the session, then asserts on UI text, button interactability, the top modal,
 * data assets, the host event log and the test server's state. AtHomeTest waits in its constructor
 * until home is reached, so every test starts there, and its helpers turn UI paths into
 * components. Commands run in order, so each assertion sees the state left by every command before
 * it.
 */
using System.IO;
using System.Linq;
using MidaTra.Runtime.Features.Profile;
using StandIn;
using Start;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;
using Xunit;

namespace Game.Tests
{
    /// <summary>A signed-in player at home, driven by the start's commands.</summary>
    public abstract class AtHomeTest : GameTest
    {
        /// <summary>
        /// The constructor fails at once if start-up does not reach home within the 30 limit, so a
        /// broken start-up is reported here and not as a confusing later assertion.
        /// </summary>
        protected AtHomeTest(string player) : base(true, player) => Assert.True(Player.RunUntil(AtHome, 30));

        /// <summary>
        /// Reads the TMP_Text at the path, so the path must end at a text object; without that
        /// component GetComponent gives null and reading text throws.
        /// </summary>
        protected static string Text(string path) => Ui.Find(path).GetComponent<TMP_Text>().text;

        /// <summary>
        /// Used to check that buttons are switched off while input is invalid or a request is
        /// pending, and switched back on afterwards.
        /// </summary>
        protected static bool On(string path) => Ui.Find(path).GetComponent<Selectable>().IsInteractable();

        /// <summary>
        /// The modal on top of the container named Modal_Container; the tests expect null here
        /// whenever no modal is open.
        /// </summary>
        protected static Component TopModal => ModalContainer.Find("Modal_Container").Current;

        /// <summary>
        /// Output is discarded, and commands run strictly one after another, so each one sees the
        /// UI the previous one left.
        /// </summary>
        protected void Do(params string[] commands)
        {
            foreach (var command in commands) Session.Execute(command, TextWriter.Null);
        }

        /// <summary>
        /// The settings button sits inside the home menu popup, so the menu must be opened first
        /// and the two clicks must come in this order.
        /// </summary>
        protected void OpenSettings() => Do("click home_menu/settingsButton", "click HomeMenuPopup/_btnSetting");
    }

    /// <summary>The profile, rename, settings, logout, music and rating jobs of a player with an email (alice).</summary>
    public class ProfileTests : AtHomeTest
    {
        public ProfileTests() : base("alice") { }

        /// <summary>
        /// GetFloat returns false when no exposed parameter has that name, so a misspelt parameter
        /// fails the test instead of reading a default.
        /// </summary>
        static float Mixer(string parameter)
        {
            Assert.True(Wiring.Asset<AudioMixer>().GetFloat(parameter, out var value));
            return value;
        }

        [Fact]
        public void ProfileShowsThePlayerCopiesTheIdAndItsAvatarButtonOpensTheAvatarModalThatItsCloseButtonCloses()
        {
            Do("click home_menu/profileButton");
            Assert.Equal("alice", Text("user_profile/nicknameText"));
            // The on-screen id is shortened, while the copy button below puts the full id u1001 on
            // the clipboard and shows a toast.
            Assert.Equal("ID: #u10...1", Text("user_profile/idText"));
            Assert.Equal("42", Text("user_profile/battleText"));

            Do("click user_profile/copyIdButton");
            Assert.Equal("u1001", GUIUtility.systemCopyBuffer);
            Assert.Equal("Copied to clipboard", Text("user_profile/Toast/message"));

            Do("click user_profile/changeAvatarButton");
            Assert.IsType<ChangeAvatarAccessories>(TopModal);
            Do("click change_avatar_accessories/closeButton");
            // Closing the avatar modal leaves no modal on top and the profile still showing the
            // same nickname.
            Assert.Null(TopModal);
            Assert.Equal("alice", Text("user_profile/nicknameText"));
        }

        [Fact]
        public void RenameChecksEachEditThenRenamesThePlayerEverywhereForATicket()
        {
            Do("click home_menu/profileButton", "click user_profile/changeNicknameButton");
            // With the field still empty, confirm starts disabled, and it must stay disabled after
            // each invalid name below.
            Assert.False(On("change_name_profile/confirmButton"));
            // Each pair is an entered name and its expected error: two letters is too short, the
            // 21-letter name is too long, the current name is refused, and an underscore is
            // refused.
            foreach (var (name, message) in new[]
            {
                ("al", "Name must be at least 3 characters and cannot exceed 20 characters"),
                ("abcdefghijklmnopqrstu", "Name must be at least 3 characters and cannot exceed 20 characters"),
                ("alice", "Name cannot be the same as the old name"),
                ("al_ice", "Name cannot contain '_'"),
            })
            {
                Do("type change_name_profile/inputField " + name);
                Assert.Equal(message, Text("change_name_profile/errorText"));
                Assert.False(On("change_name_profile/confirmButton"));
            }

            Do("type change_name_profile/inputField Alicia");
            // A valid name clears the error text to empty before confirm is pressed.
            Assert.Equal("", Text("change_name_profile/errorText"));
            Do("click change_name_profile/confirmButton");

            // A successful rename closes the modal, updates the profile and toast, sets the name
            // in PlayerDataAsset, drops ChangeNameTickets to 0 and changes the nickname the server
            // stores for u1001.
            Assert.Null(TopModal);
            Assert.Equal("Alicia", Text("user_profile/nicknameText"));
            Assert.Equal("Nickname changed successfully", Text("user_profile/Toast/message"));
            var player = Wiring.Asset<PlayerDataAsset>();
            Assert.Equal("Alicia", player.UserName.Value);
            Assert.Equal(0, player.ChangeNameTickets);
            Assert.Equal("Alicia", Server.State.FindById("u1001").nickname);
        }

        [Fact]
        public void RenameRefusedByTheServerShowsItsMessageAndKeepsTheName()
        {
            Do("click home_menu/profileButton", "click user_profile/changeNicknameButton", "type change_name_profile/inputField bob");
            // The modal is captured before confirming because bob is already another player's name
            // on the server. The refusal must keep this same instance on top, in the Failed state,
            // with the stored name unchanged.
            var modal = (ChangeNameProfile)TopModal;
            Do("click change_name_profile/confirmButton");

            Assert.Equal("This name is taken", Text("change_name_profile/errorText"));
            Assert.Equal(ChangeNameState.Failed, modal.ChangeNameState.Value);
            Assert.Same(modal, TopModal);
            Assert.Equal("alice", Wiring.Asset<PlayerDataAsset>().UserName.Value);
        }

        [Fact]
        public void SettingsShowTheVersionOpenTheLinksAndKeepASlidVolumeAcrossARestart()
        {
            OpenSettings();
            // The version text comes from Application.version, and a player with an email gets the
            // connected-account view and no guest log-in button.
            Assert.Equal(Application.version, Text("SettingScreenPrefab/_txtVersion"));
            Assert.Equal("alice@example.com", Text("_objConnectedQuaritoId/_txtEmail"));
            Assert.DoesNotContain("_btnLogInQuaritoId", Ui.Screen());
            Do("click SettingScreenBtns/_btnPrivacyPolicy", "click AccountSettingPanel/_btnDiscord");
            // Links do not leave the game; each shows up as an "open url" host event, and exactly
            // these two must appear, in this order.
            Assert.Equal(new[] { "open url https://docs.game.example/faqs/policy", "open url https://discord.com/invite/example" },
                Session.HostEvents.Where(e => e.StartsWith("open url")));

            // A BGM slider value of 10 gives -20 in the mixer, checked to three decimals. An SFX
            // value of 0 gives -80, also sets the SFX-affects-BGM parameter to -80 and turns on
            // the muted image.
            Do("slide _soundBGMVolumeChanger/_slider 10", "slide _soundSFXVolumeChanger/_slider 0");
            Assert.Equal(-20f, Mixer("VolumeBGM"), 3);
            Assert.Equal(-80f, Mixer("VolumeSFX"));
            Assert.Equal(-80f, Mixer("VolumeSFXAffectBGM"));
            Assert.True(Ui.Find("_soundSFXVolumeChanger/_imgDisableSound").GetComponent<Image>().enabled);

            // Quitting and booting a new session on the same data folder and server checks the
            // volumes were saved. The mixer gets the same values back, and the BGM slider text
            // reads 10 after settings are reopened.
            Do("quit");
            var restarted = Session.Boot(new Options { DataFolder = DataFolder, ServerUrl = Server.BaseUrl });
            Assert.True(Player.RunUntil(AtHome, 30));
            Assert.Equal(-20f, Mixer("VolumeBGM"), 3);
            Assert.Equal(-80f, Mixer("VolumeSFX"));
            // The first session has quit, so the commands now go to the restarted one.
            restarted.Execute("click home_menu/settingsButton", TextWriter.Null);
            restarted.Execute("click HomeMenuPopup/_btnSetting", TextWriter.Null);
            Assert.Equal("10", Text("_soundBGMVolumeChanger/_txtVolume"));
        }

        [Fact]
        public void LogoutClearsTheTokenAndTheDataAndSignsThePlayerOut()
        {
            OpenSettings();
            Do("click _objConnectedQuaritoId/_btnLogOutQuaritoId");

            // Logout ends in the login scene with the token invalid and the loaded flag and user
            // id cleared. The same PlayerDataAsset instance is kept and reused below to see the
            // next player's name.
            Assert.True(Player.RunUntil(() => SceneManager.GetActiveScene().name == Constant.SCENE_LOGIN, 30));
            Assert.False(Wiring.Asset<AccessTokenDataAsset>().IsTokenStringValid());
            var player = Wiring.Asset<PlayerDataAsset>();
            Assert.False(player.IsDoneLoadData());
            Assert.True(string.IsNullOrEmpty(player.UserId));

            // The login screen (a stand-in) signs a player in, and the start-up goes on to home.
            Do("type txtName bob");
            Do("click btnSignIn");
            Assert.True(Player.RunUntil(AtHome, 30));
            Assert.Equal("bob", player.UserName.Value);
        }

        [Fact]
        public void HomeMusicPlaysAndOutlastsTheStopFadeOfAReloadAndEffectsPlayOnTheirEvent()
        {
            // Start-up logs the home music once. Raising the sync-data event reloads home, leaving
            // and then returning to it, and after one more wait there must be a second play event
            // with musicSource still playing.
            Assert.Contains("play HomeBGM on musicSource", Session.HostEvents);
            var music = Object.FindObjectOfType<SoundManager>().GetComponentsInChildren<AudioSource>().Single(s => s.name == "musicSource");

            ((GameEventVoidSO)Wiring.Channel(typeof(GameEventVoidSO), "_syncDataEventSO")).Raise();
            Assert.True(Player.RunUntil(() => !AtHome(), 10));
            Assert.True(Player.RunUntil(AtHome, 30));
            Player.Wait(1);
            Assert.Equal(2, Session.HostEvents.Count(e => e == "play HomeBGM on musicSource"));
            Assert.True(music.isPlaying);

            // A SoundItemConfig made at runtime with a clip named Click is raised on the sound
            // channel, and the latest host event must show it played on the sfx source.
            var click = ScriptableObject.CreateInstance<SoundItemConfig>().Set("audioClip", new AudioClip { name = "Click" });
            ((SoundGameEventSO)Wiring.Channel(typeof(SoundGameEventSO), "soundGameEvent")).Raise(click);
            Assert.Equal("play Click on sfxSource", Session.HostEvents.Last());
        }

        [Fact]
        public void RatingPopupShowsOnReturningHomeFromABattleEndAndFiveStarsRateAndOpenTheStorePage()
        {
            // No modal may be open beforehand. The temp scene is loaded, and the
            // return-from-battle-end flag is set before LoadingBattleEndToHome, so home is reached
            // along the battle-end path the rating popup waits for.
            Assert.Null(TopModal);
            SceneManager.LoadScene(Constant.SCENE_TEMP);
            Player.Settle();
            ((BoolComp)Wiring.Channel(typeof(BoolComp), "_returnHomeFromBattleEnd")).SetValue(true);
            LoadingScene.Instance.LoadingBattleEndToHome();
            Assert.True(Player.RunUntil(() => AtHome() && TopModal is PURating, 30));

            Do("click PopupRating/star5", "click PopupRating/sendButton");
            Assert.Null(TopModal);
            var invitation = Wiring.Asset<ReviewInvitationDataAsset>();
            Assert.True(invitation.hasRated);
            // Five stars and send close the popup, set hasRated and count one invitation. They
            // record 42 as LastShowBattle, the same 42 the profile shows as the player's battles,
            // and open the store link.
            Assert.Equal((1, 42), (invitation.totalInvited, invitation.LastShowBattle));
            Assert.Equal("open url " + Constant.LINK_GAME_BY_DEVICE, Session.HostEvents.Last());
        }
    }

    /// <summary>A guest (bob, no email) links an email to the account.</summary>
    public class GuestAccountTests : AtHomeTest
    {
        public GuestAccountTests() : base("bob") { }

        [Fact]
        public void GuestLinksAnEmailAfterAWrongCodeIsRefusedAndThenSeesTheEmailView()
        {
            OpenSettings();
            Assert.DoesNotContain("_txtEmail", Ui.Screen());
            // The guest view shows no email. Sending a code disables the send button, and the code
            // is read from the server's outbox under the state's Sync lock, as that state is
            // shared with the server's own handling.
            Do("click _objGuestAccount/_btnLogInQuaritoId", "type _puRegister/ifEmail bob@example.com", "click _puRegister/btnSendCode");
            Assert.False(On("_puRegister/btnSendCode"));
            string code;
            lock (Server.State.Sync) code = Server.State.Outbox["bob@example.com"];

            // Picks a code that surely differs from the real one, 654321 if the real one is 123456
            // and 123456 otherwise. The refusal shows an error, re-enables the action button and
            // leaves the server-side email empty.
            Do("type _puRegister/ifCode " + (code == "123456" ? "654321" : "123456"), "click _puRegister/btnMainAction");
            Assert.Equal("Code is invalid", Text("_puRegister/txtError"));
            Assert.True(On("_puRegister/btnMainAction"));
            Assert.True(string.IsNullOrEmpty(Server.State.FindByName("bob").email));

            // The right code links the email; the game then leaves home and returns, and settings
            // show the connected view with the new email.
            Do("type _puRegister/ifCode " + code, "click _puRegister/btnMainAction");
            Assert.True(Player.RunUntil(() => !AtHome(), 10));
            Assert.True(Player.RunUntil(AtHome, 30));
            Assert.Equal("bob@example.com", Server.State.FindByName("bob").email);
            OpenSettings();
            Assert.Equal("bob@example.com", Text("_objConnectedQuaritoId/_txtEmail"));
        }
    }
}
