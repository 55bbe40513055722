/*
 * Plays found matches from the home screen through the loading scene into a running Quantum round.
 * It then drives the mini-game's views by writing components into the verified frame, raising
 * events and touching the joystick, and checks HUD text, cameras, animators and sounds. MatchFound
 * fills the match asset the way the find-match service does, which is what starts the load.
 * Started waits for the runner and eight views; Play waits for the Playing state and turns off
 * AutoStep so values the test writes stay in place. Helpers end with Settle so every assertion
 * sees views that have already reacted.
 */
using System.Collections.Generic;
using System.Linq;
using Photon.Deterministic;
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
    /// <summary>A found match's round: its loading, room and start, then the mini-game's input, HUD, cameras and character views.</summary>
    public class MatchTests : GameTest
    {
        /// <summary>
        /// Boots with the server and alice signed in, and fails the test unless the home menu is
        /// reached within 30.
        /// </summary>
        public MatchTests() : base(true, "alice") => Assert.True(Player.RunUntil(AtHome, 30));

        /// <summary>
        /// The local user id as the client holds it. It is the first player MatchFound lists.
        /// </summary>
        static string Me => Wiring.Asset<PlayerDataAsset>().UserId;
        static MatchFoundDataAsset MatchData => Wiring.Asset<MatchFoundDataAsset>();
        static QuantumGame Game => QuantumRunner.Default.Game;
        /// <summary>
        /// The verified frame, which tests write components and singletons into directly.
        /// </summary>
        static Frame F => Game.Frames.Verified;
        /// <summary>
        /// Player 0's entity, which is the local player because MatchFound lists it first.
        /// </summary>
        static EntityRef Local => Game.GetPlayerEntity(0);

        /// <summary>The registered player views of this round (the registry is static and outlives an unfinished round).</summary>
        static List<PlayerEntityView> Views => PlayerEntityView.NetworkPlayerEntityViews.Where(v => v != null).ToList();

        /// <summary>
        /// Reads a legacy UI Text when the object has one, and otherwise its TMP_Text, since the
        /// HUDs use both.
        /// </summary>
        static string Text(string path)
        {
            var go = Ui.Find(path);
            return go.TryGetComponent<Text>(out var text) ? text.text : go.GetComponent<TMP_Text>().text;
        }

        /// <summary>The match data as FindMatchService.HandleMatchFound fills it (the local player, then bots); the home's find-match controller then loads the round.</summary>
        internal static void MatchFound(int bots, params int[] maps)
        {
            // The local player comes first and alone wears glow 10000001 and footprint 13000001.
            // Bots follow as bot0, bot1 and so on with brain level 1.
            var people = new List<RoomPlayerData>
            {
                new RoomPlayerData { playerData = new PlayerFindMatchModel { userId = Me, userName = "alice", glowCosmeticID = 10000001, footprintCosmeticID = 13000001 }, playerInRoomType = PlayerInRoomType.Player },
            };
            for (int i = 0; i < bots; i++)
                people.Add(new RoomPlayerData
                {
                    playerData = new PlayerFindMatchModel { userId = "bot" + i, userName = "Bot " + i }, playerType = PlayerType.Bot, brainLevel = 1, playerInRoomType = PlayerInRoomType.Player,
                });
            // Maps become the game list in the given order, starting at round 0. The expected-user
            // list follows peopleInRoom, so the local player leads it.
            MatchData.SetDataMatchFound(new MatchFoundDataModel
            {
                roomID = "m1", currentRound = 0, photonRegionToConnect = CloudRegionCode.asia,
                listGame = maps.Select(m => new GameDataModel { mapId = m }).ToList(),
                listUserIdExpectedInRound = people.Select(p => p.UserId).ToList(),
                peopleInRoom = people, listMaxPlayerPerRound = new List<int> { 8, 4, 2 },
            });
            MatchData.IsRealMatch = true;
        }

        /// <summary>A round of eight on the map, started (setUp sets the simulation's first frame), with its player views.</summary>
        static QuantumGame Started(int map, System.Action setUp = null)
        {
            // Seven bots plus the local player make eight. setUp runs once the runner exists but
            // before waiting for views, so its singleton is in place as the round starts.
            MatchFound(7, map);
            Assert.True(Player.RunUntil(() => QuantumRunner.Default != null, 30));
            setUp?.Invoke();
            Assert.True(Player.RunUntil(() => Views.Count == 8, 30));
            return Game;
        }

        /// <summary>The round (started, or else started on the map) in its Playing state, held there.</summary>
        static QuantumGame Play(int map = 0)
        {
            // Starts a round only when none is running, so a test that called Started keeps its
            // own map and setUp. AutoStep off stops the game stepping on its own.
            if (QuantumRunner.Default == null) Started(map);
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.Playing, 30));
            Game.AutoStep = false;
            Player.Settle();
            return Game;
        }

        /// <summary>The joystick touched and pushed up by that many pixels and held there; zero lets it go.</summary>
        static void Stick(float up)
        {
            // Presses at (300, 300), moves up by the given pixels, then drags, or releases when
            // the value is zero. Each call begins with a fresh press.
            var joystick = Ui.Find("Controls/joystick").GetComponent<JoystickMove>();
            var touch = new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(300, 300) };
            joystick.OnPointerDown(touch);
            touch.position += new Vector2(0, up);
            if (up == 0) joystick.OnPointerUp(touch); else joystick.OnDrag(touch);
            Player.Settle();
        }

        static void SetLight(LightType light)
        {
            // Replaces the whole singleton: the given light, 4 winners needed and game time 65.5,
            // which the HUD shows as "01:05".
            F.SetSingleton(new GreenLightRedLightManagerComp { CurrentLightType = light, NumPlayerWinGame = 4, GameTime = FP.FromFloat_UNSAFE(65.5f) });
            Player.Settle();
        }

        static void Raise(EventBase e)
        {
            Game.Raise(e);
            Player.Settle();
        }

        [Fact]
        public void AFoundMatchLoadsTheRoundForTheRealPlayerCountJoinsItsRoomAndStartsTheGameOnItsMap()
        {
            // With two bots and maps 200, 400, 600, the home scene unloads. The loading screen
            // then shows the first game's title, name and tip.
            MatchFound(2, 200, 400, 600);
            Assert.True(Player.RunUntil(() => !SceneManager.GetSceneByName(Constant.SCENE_HOME_WITHOUT_LOBBY).isLoaded, 10));
            var loading = Ui.Screen();
            Assert.Contains("scene " + Constant.SCENE_LOADING_GAME, loading);
            Assert.Contains("\"Falling Tiles\"", loading);
            Assert.Contains("\"Tile Fall\"", loading);
            Assert.Contains("\"Stay on the tiles\"", loading);

            // Room "STAGING_m1_1" in Asia holds one player, so the bots do not join it. It is
            // marked started after event codes 2 then 1, and the round count moves from 0 to 1.
            Assert.True(Player.RunUntil(() => QuantumRunner.Default != null, 30));
            var room = PhotonCloud.FindRoom("STAGING_m1_1", "asia");
            Assert.Equal(1, room.PlayerCount);
            Assert.Equal(true, room.Properties["isStartGame"]);
            Assert.Equal(new byte[] { 2, 1 }, room.Events.Select(e => e.Code));
            Assert.Equal(1, MatchData.CurrentRound);

            // The runtime config carries TileFall's map guid and the players local, bot0, bot1,
            // with only the first a player. It is round 1 with at most 4, run as multiplayer.
            var config = Game.Configurations.Runtime;
            Assert.Equal(((MapAsset)Wiring.FindAsset("Map_TileFall")).Settings.Guid, config.Map.Id);
            Assert.Equal(new[] { Me, "bot0", "bot1" }, config.listPlayerData.Select(p => p.UserId));
            Assert.Equal(new[] { true, false, false }, config.listPlayerData.Select(p => p.IsPlayer));
            Assert.Equal((1, 4), (config.currentRound, config.maxPlayerThisRound));
            Assert.Equal(DeterministicGameMode.Multiplayer, Game.Session.GameMode);

            // Once loading unloads, TileFall is active with three views. The local player holds
            // slot 0 and the camera's target, and the round reaches GameOver within 30.
            Assert.True(Player.RunUntil(() => !SceneManager.GetSceneByName(Constant.SCENE_LOADING_GAME).isLoaded, 5));
            Assert.Equal("TileFall", SceneManager.GetActiveScene().name);
            Assert.True(Player.RunUntil(() => Views.Count == 3, 5));
            Assert.Equal(Me, Game.PlayerData[0].UserId);
            Assert.Equal(Me, (string)F.Get<RuntimePlayerDataComp>(Local).UserId);
            Assert.Equal(Local, CameraTargetLocator.GetCurrentTargetForCamera().EntityView.EntityRef);
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.GameOver, 30));
        }
    
        [Fact]
        public void TheJoystickAloneMovesTheLocalPlayerTheUiCommandsReachTheSimulationAndAFallStopsTheInputUntilRespawn()
        {
            var game = Play(600);
            // The mobile controls removed the keyboard's tracker, so only the joystick writes the direction.
            Assert.Null(Object.FindObjectOfType<PCInputTracker>());
            // Forward is the camera's yaw applied to world forward, so movement is checked along
            // the ground direction the camera faces.
            var yaw = Quaternion.Euler(0f, Camera.main.transform.eulerAngles.y, 0f);
            var forward = yaw * Vector3.forward;
            var view = CameraTargetLocator.GetCurrentTargetForCamera().transform;
            var before = view.position;
            // The start's drag touches the joystick where the map places it.
            Session.Execute("drag joystick 0 1000 1", System.IO.TextWriter.Null);
            var moved = view.position - before;
            Assert.True(Vector3.Dot(moved, forward) > game.MoveSpeed * 0.9f && Vector3.Cross(moved, forward).magnitude < 0.01f, $"{moved} is not along {forward}");
            Assert.Contains(string.Format(System.Globalization.CultureInfo.InvariantCulture, "PlayerCharacter(Clone) at ({0:0.##}, {1:0.##}, {2:0.##}), skin Hero_",
                view.position.x, view.position.y, view.position.z), Ui.Screen());

            // After a fall, a stick pushed down gives near-zero input. After respawn and 0.6, the
            // same held push reads as minus forward, whose sum with forward is near zero.
            Raise(new EventPlayerFallOffPlayArea { playerEntity = Local });
            Stick(-1000f);
            Assert.True(game.GetPlayerInput(0).Direction.ToUnityVector3().magnitude < 0.01f);
            Raise(new EventPlayerRespawn { playerEntity = Local });
            Player.Wait(0.6f);
            Assert.True((game.GetPlayerInput(0).Direction.ToUnityVector3() + forward).magnitude < 0.01f);
            Stick(0f);

            // Win-now sends CommandWinInstancely from player 0, and the button leaves the screen.
            Session.Execute("click Controls/btnWinNow", System.IO.TextWriter.Null);
            Assert.Contains(game.ReceivedCommands, c => c.Command is CommandWinInstancely && c.Player == 0);
            Assert.DoesNotContain("btnWinNow", Ui.Screen());

            // Setting up (0, 1) and reading it back must return the same direction.
            var data = new PlayerInputData();
            data.SetDirection(new Vector2(0f, 1f));
            Assert.True((data.GetDirrection() - new Vector2(0f, 1f)).magnitude < 0.01f);
        }

        [Fact]
        public void TheStartCountdownShowsItsSecondsAndTheMatchClockRoundsTheWholeTimeUp()
        {
            MatchFound(7, 400);
            Assert.True(Player.RunUntil(() => Object.FindObjectOfType<CounDownScript>() != null, 30));
            var countdown = Object.FindObjectOfType<CounDownScript>().GetComponentInChildren<Text>();
            var seen = new List<string>();
            Assert.True(Player.RunUntil(() =>
            {
                // A text is added only during Countdown and only when it differs from the last one
                // seen, so one value held over several frames counts once.
                if (countdown.enabled && GameStateObserver.CurrentState == GameState.Countdown && seen.LastOrDefault() != countdown.text) seen.Add(countdown.text);
                return GameStateObserver.CurrentState == GameState.Playing;
            }, 30));
            // The countdown shows "2", "1", "0", hides at Playing, and the clock starts at
            // "00:10".
            Assert.Equal(new[] { "2", "1", "0" }, seen);
            Player.Settle();
            Assert.False(countdown.enabled);
            Assert.Equal("00:10", Text("matchTimer/textBox"));

            Game.AutoStep = false;
            // The clock rounds up to whole seconds: 59.2 shows "01:00", 61.5 shows "01:02" and 0.5
            // shows "00:01". After GameOver it stays at "00:01".
            foreach (var (seconds, shown) in new[] { (59.2f, "01:00"), (61.5f, "01:02"), (0.5f, "00:01") })
            {
                Game.Raise(new EventStartGame { cdTime = FP.FromFloat_UNSAFE(seconds) });
                Player.Frame();
                Assert.Equal(shown, Text("matchTimer/textBox"));
            }
            Raise(new EventGameOver());
            Player.Wait(1f);
            Assert.Equal("00:01", Text("matchTimer/textBox"));
        }

        [Fact]
        public void GreenLightRedLightHudShowsTheClockTheLightTheQualifiedAndTheEliminatedOfEachRedLightAndTheFatalityPlaysOnce()
        {
            // At Playing the HUD shows GREEN LIGHT and "0 / 4" qualified. A stick push reaches
            // player 0's input before RED LIGHT appears.
            Started(100);
            Assert.True(Player.RunUntil(() => GameStateObserver.CurrentState == GameState.Playing, 30));
            Player.Settle();
            Assert.Contains("\"GREEN LIGHT\"", Ui.Screen());
            Assert.Equal("0 / 4", Text("qualified/txtNumberQualified"));
            // The joystick is this map's one input path: it holds no keyboard tracker the mobile controls would leave.
            Assert.Null(Object.FindObjectOfType<GreenLightRedLightPCInputTracker>());
            Stick(1000f);
            Assert.NotEqual(default, Game.GetPlayerInput(0).Direction);
            Assert.True(Player.RunUntil(() => Ui.Screen().Contains("\"RED LIGHT\""), 5));
            // The round is already running, so Play only waits and halts stepping.
            var game = Play();
            // Game time 65.5 shows "01:05".
            SetLight(LightType.Green);
            Assert.Equal("01:05", Text("gameTime/textTime"));

            // A local win and two losses give "1 / 4". The next red light shows 2 eliminated.
            // Another green-to-red with no loss in between shows "0", so the count is per red
            // light.
            game.WinLocalPlayer();
            Raise(new EventOnPlayerLose());
            Raise(new EventOnPlayerLose());
            Assert.Equal("1 / 4", Text("qualified/txtNumberQualified"));
            SetLight(LightType.Red);
            Assert.Contains("\"RED LIGHT\"", Ui.Screen());
            Assert.DoesNotContain("GREEN LIGHT", Ui.Screen());
            Assert.Equal("2", Text("eliminatedPerRedLight/numEliminated"));
            SetLight(LightType.Green);
            SetLight(LightType.Red);
            Assert.Equal("0", Text("eliminatedPerRedLight/numEliminated"));

            // A tracker created this late still reads "1 / 4" straight away.
            Wiring.Create<GLRL_UIQualifiedTracker>("lateQualified", Ui.Find("IngameCanvas").transform);
            Player.Settle();
            Assert.Equal("1 / 4", Text("lateQualified/txtNumberQualified"));

            var view = Views.First(v => v.EntityView.EntityRef == Local);
            var fatality = view.GetComponentInChildren<CharacterAnimatorControllerWithFatality>();
            var animator = fatality.GetComponentInChildren<Animator>();
            // With the anim flag on, the dead bool is set and the Dead state plays. Once the flag
            // is off, the bool clears and the state played by hand stays Idle, so the death does
            // not replay.
            F.Set(Local, new CharacterFatalityComp { IsActive = true, IsPlayAnim = true });
            Player.Settle();
            Assert.True(animator.GetBool(AnimConstants.I_DEAD));
            Assert.Equal(Animator.StringToHash("Base Layer.Dead"), animator.GetCurrentAnimatorStateInfo(0).fullPathHash);
            animator.Play("Idle");
            F.Set(Local, new CharacterFatalityComp { IsActive = true, IsPlayAnim = false });
            Player.Settle();
            Assert.False(animator.GetBool(AnimConstants.I_DEAD));
            Assert.Equal(Animator.StringToHash("Base Layer.Idle"), animator.GetCurrentAnimatorStateInfo(0).fullPathHash);
        }

        [Fact]
        public void HotPotatoHudCountsTheEliminatedAndDeathsShowsTheBombCountdownAndMarksTheBombAndStarOnTheCarrier()
        {
            // With target 4, one loss and one explosion, the HUD shows "/ 4", a count of 1, 1
            // death now, and "2" qualified.
            Play(200);
            Raise(new EventUpdateTargetEliminated { targetEliminated = 4 });
            Raise(new EventOnPlayerLose());
            Raise(new EventExplode());
            Assert.Equal("/ 4", Text("eliminated/txtTotalEliminated"));
            Assert.Equal("1", Text("eliminated/txtCountEliminated"));
            Assert.Equal("1", Text("eliminated/numDeathPlayerCurrently"));
            Assert.Equal("2", Text("deaths/qualified"));

            // The warning with cdTime 6 is shown and gone after 6.5.
            Raise(new EventBombAboutToExplode { cdTime = FP.FromFloat_UNSAFE(6f) });
            Assert.Contains("\"THE BOMB IS ABOUT TO EXPLODE\"", Ui.Screen());
            Player.Wait(6.5f);
            Assert.DoesNotContain("THE BOMB IS ABOUT TO EXPLODE", Ui.Screen());

            var model = Views.First(v => v.EntityView.EntityRef == Local).transform.Find("model");
            // A bomb mark and star on the local player show the held bomb, the mark text and
            // yellow lightning, but not blue.
            F.Set(Local, new BombMarkComp());
            F.Set(Local, new StarComp());
            Player.Settle();
            Assert.True(model.Find("bombHolder").GetChild(0).gameObject.activeSelf);
            Assert.True(model.Find("bombMarkText").gameObject.activeSelf);
            Assert.True(model.Find("yellowLighning").gameObject.activeSelf);
            Assert.False(model.Find("blueLighning").gameObject.activeSelf);

            // With BombDisplay disabled, removing the mark still hides the held bomb, while the
            // mark text stays active.
            model.GetComponent<BombDisplay>().enabled = false;
            F.Remove<BombMarkComp>(Local);
            Player.Settle();
            Assert.False(model.Find("bombHolder").GetChild(0).gameObject.activeSelf);
            Assert.True(model.Find("bombMarkText").gameObject.activeSelf);
        }

        [Fact]
        public void ObstacleRacingHudShowsQualifiedOfTargetTheRaceTimerAndWinsAndALateJoinerReadsBothCounts()
        {
            // setUp sets 3 winners needed and a 42.5 timeout, shown as "00:42". After target 3, a
            // local win gives "1 / 3" and "Win: 1/3", and a late counter reads the same.
            var game = Started(600, () => F.SetSingleton(new ObstacleRacingGameLogicComp
            {
                totalWinPlayerToGameOver = 3, currentTotalWinPlayerToGameOver = 3, timeOut = FP.FromFloat_UNSAFE(42.5f),
            }));
            Play();
            Raise(new EventUpdateTargetQualified { targetQualified = 3 });
            Assert.Equal("0 / 3", Text("qualified/txtNumberQualified"));
            Assert.Equal("00:42", Text("raceTimer/txtGameTimer"));
            game.WinLocalPlayer();
            Player.Settle();
            Assert.Equal("1 / 3", Text("qualified/txtNumberQualified"));
            Assert.Equal("Win: 1/3", Text("wins/txtCountWinPlayer"));

            Wiring.Create<OR_UICountNumberQualified>("lateQualified", Ui.Find("IngameCanvas").transform);
            Player.Settle();
            Assert.Equal("1 / 3", Text("lateQualified/txtNumberQualified"));
        }

        [Fact]
        public void LaserDanceHudShowsTheTimeLeftTheEliminatedOfTargetAndTheLocalPlayersDeathUntilGameOver()
        {
            var game = Play(300);
            // A 65 limit with 0.5 elapsed leaves 64.5, shown as "01:04".
            F.SetSingleton(new TimeForLaserDance { timeLimit = FP.FromFloat_UNSAFE(65f), currentTime = FP.FromFloat_UNSAFE(0.5f) });
            Raise(new EventUpdateTargetEliminated { targetEliminated = 5 });
            Raise(new EventOnPlayerLose());
            Assert.Equal("01:04", Text("laserDanceTime/textTime"));
            Assert.Equal("/ 5", Text("eliminated/totalEliminated"));
            Assert.Equal("1", Text("eliminated/curEliminated"));
            Assert.DoesNotContain("YOU ARE OUT", Ui.Screen());

            // "YOU ARE OUT" appears only after player 0's death. At GameOver it and the timer
            // leave the screen.
            Raise(new EventDeath { playerRef = 0 });
            Assert.Equal("YOU ARE OUT", Text("laserDanceState/txtDeath"));
            game.EnterState(GameState.GameOver);
            Player.Settle();
            Assert.DoesNotContain("YOU ARE OUT", Ui.Screen());
            Assert.DoesNotContain("textTime", Ui.Screen());
        }

        [Fact]
        public void CamerasFlyTheIntroFollowTheLocalPlayerLetItSwitchOnlyOnceOutAndShakeWhenAnObstacleHitsIt()
        {
            // The intro camera runs during startup and is off once Playing.
            Started(600);
            var camera = Camera.main;
            var intro = camera.GetComponent<CameraIntroMap>();
            Assert.True(intro.enabled);
            Play();
            Assert.False(intro.enabled);

            var target = CameraTargetLocator.GetCurrentTargetForCamera();
            Assert.Equal(Local, target.EntityView.EntityRef);
            // After one second pushed up, the target is past z 4 and the camera sits exactly 6
            // behind it on z.
            Stick(1000f);
            Player.Wait(1f);
            Stick(0f);
            Assert.True(target.transform.position.z > 4f);
            Assert.True((camera.transform.position - (target.transform.position + new Vector3(0f, 0f, -6f))).magnitude < 0.01f);

            // Each click is a press, a settle, then a release.
            void ClickTwice()
            {
                for (int click = 0; click < 2; click++)
                {
                    Keys.Mouse(0, true, Vector3.zero);
                    Player.Settle();
                    Keys.Mouse(0, false, Vector3.zero);
                }
            }
            // Clicks do not change the target while the local player is in. After the local loss
            // they switch to another registered view.
            ClickTwice();
            Assert.Equal(target, CameraTargetLocator.GetCurrentTargetForCamera());
            Raise(new EventOnLocalPlayerLose());
            ClickTwice();
            Assert.NotEqual(target, CameraTargetLocator.GetCurrentTargetForCamera());
            Assert.Contains(CameraTargetLocator.GetCurrentTargetForCamera(), Views);

            // Following the last player when another's view goes: the next click still switches.
            for (int click = 0; click < 8 && CameraTargetLocator.GetCurrentTargetForCamera() != PlayerEntityView.NetworkPlayerEntityViews.Last(); click++) ClickTwice();
            var last = CameraTargetLocator.GetCurrentTargetForCamera();
            Assert.Equal(PlayerEntityView.NetworkPlayerEntityViews.Last(), last);
            Object.Destroy(Views.First(v => v != last && v.EntityView.EntityRef != Local).gameObject);
            Player.Settle();
            ClickTwice();
            Assert.NotEqual(last, CameraTargetLocator.GetCurrentTargetForCamera());

            // The obstacle view gets a new entity. Its collision with the followed entity must
            // leave a non-zero impulse at the camera.
            var obstacle = GameObject.Find("Obstacle").GetComponent<EntityView>();
            obstacle.EntityRef = F.Create();
            var followed = CameraTargetLocator.GetCurrentTargetForCamera().EntityView.EntityRef;
            Raise(new EventOnCollisionEnter { eventInfo = new CollisionInfo3D { Entity = obstacle.EntityRef, Other = followed } });
            Assert.True(Cinemachine.CinemachineImpulseManager.Instance.GetImpulseAt(camera.transform.position, false, -1, out var shake, out _));
            Assert.True(shake.magnitude > 0f);
        }

        [Fact]
        public void TheCountdownBeepsAndTheFollowedPlayersMovesAndFallSoundOnTheInGameSoundManagerAndItsOwnSource()
        {
            Play(600);
            // Three countdown beeps, then the go sound.
            Assert.Equal(new[] { "countDownAudio", "countDownAudio", "countDownAudio", "goAudio" },
                Session.HostEvents.Where(e => e.Contains("Audio on")).Select(e => e.Split(' ')[1]));
            var bot = Views.First(v => v.EntityView.EntityRef != Local).EntityView.EntityRef;
            // A bot's jump plays nothing on sfxSource, while the local slide plays
            // slideSoundConfig there.
            Raise(new EventSFXOnPlayerJump { playerEntity = bot });
            Raise(new EventSFXOnPlayerSlide { playerEntity = Local });
            Assert.Equal("play slideSoundConfig on sfxSource", Session.HostEvents.Last());
            Assert.DoesNotContain("play jumpSoundConfig on sfxSource", Session.HostEvents);
            // Of the two falls, only the local one sounds, and it plays on the character's own
            // object.
            Raise(new EventPlayerFallOffPlayArea { playerEntity = bot });
            Raise(new EventPlayerFallOffPlayArea { playerEntity = Local });
            Assert.Equal(1, Session.HostEvents.Count(e => e.StartsWith("play fallOffSound on ")));
            Assert.Equal("play fallOffSound on PlayerCharacter(Clone)", Session.HostEvents.Last());
        }

        [Fact]
        public void CharacterViewsFollowTheSimulationPlayTheFallAndRecallAndWearThePlayersCosmetics()
        {
            var game = Play(600);
            var view = Views.First(v => v.EntityView.EntityRef == Local);
            var animator = view.transform.Find("model").GetComponentInChildren<Animator>();
            // A pushed stick in the Jumping state sets the jump bool and a move magnitude of 1 to
            // two places.
            Stick(1000f);
            F.Set(Local, new CharacterStateComp { CharacterMoveState = CharacterMoveState.Jumping });
            Player.Settle();
            Assert.True(animator.GetBool(AnimConstants.I_JUMP));
            Assert.Equal(1f, animator.GetFloat(AnimConstants.I_MOVE_DIR_MAG), 2);

            // The skin is the first animator named "Hero_"; the glow is spawnPosition's first
            // child. A fall sets disappear and hides the glow, and a respawn sets recall and shows
            // it again.
            var skin = view.GetComponentsInChildren<Animator>().First(a => a.name.StartsWith("Hero_"));
            var glow = view.transform.Find("spawnPosition").GetChild(0).gameObject;
            Raise(new EventPlayerFallOffPlayArea { playerEntity = Local });
            Player.Wait(0.5f);
            Assert.True(skin.GetBool(AnimConstants.I_DISAPPEAR));
            Assert.False(glow.activeSelf);
            Raise(new EventPlayerRespawn { playerEntity = Local });
            Player.Wait(0.5f);
            Assert.True(skin.GetBool(AnimConstants.I_RECALL));
            Assert.True(glow.activeSelf);

            // OnSkinLoaded with nulls fires the callback. The first entry carries glow 10000001
            // and footprint 13000001 from MatchFound, plus flycraft 16000002.
            var worn = new List<CosmeticData>();
            var cosmetics = view.GetComponent<IngameCosmeticData>();
            cosmetics.AsignOnChangeCallBack(worn.Add);
            cosmetics.OnSkinLoaded(null, null);
            Player.Settle();
            Assert.Equal((10000001, 13000001, 16000002), (worn[0].GlowID, worn[0].FootprintID, worn[0].FlyCraftID));
        }

        [Fact]
        public void TheSharedHudShowsTheFlagpoleTeamsAndEliminatedAndHidesTheControlsOnceThePlayerIsOut()
        {
            // One loss shows "1" eliminated.
            Play(400);
            Raise(new EventOnPlayerLose());
            Assert.Equal("1", Text("eliminated/curEliminated"));

            // The flagpole view gets a new entity. Progress 0.50 shows as "0.50", and capture by
            // team B gives the teamB material.
            var pole = GameObject.Find("Flagpole").GetComponent<EntityView>();
            pole.EntityRef = F.Create();
            Raise(new EventUpdateCaptureProgress { entity = pole.EntityRef, progress = FP._0_50 });
            Raise(new EventUpdateFlagpoleStage { entity = pole.EntityRef, stage = FlagpoleStage.Captured, team = Team.TeamB });
            Assert.Equal("0.50", Text("Flagpole/progressTxt"));
            Assert.Equal("teamB", pole.GetComponentInChildren<MeshRenderer>().sharedMaterial.name);

            // Points 3 and 1 show per team, and the local player on team A shows the teamA
            // material.
            F.SetSingleton(new TeamPointComp { TeamAPoint = 3, TeamBPoint = 1 });
            F.Set(Local, new Quantum.BoolComp { flag = true });
            F.Set(Local, new TeamComp { team = Team.TeamA });
            Player.Settle();
            Assert.Equal(("3", "1"), (Text("teamPoints/teamAPointTxt"), Text("teamPoints/teamBPointTxt")));
            var view = Views.First(v => v.EntityView.EntityRef == Local);
            Assert.Equal("teamA", view.GetComponent<TeamIdentifyDisplay>().GetComponentInChildren<MeshRenderer>().sharedMaterial.name);

            // The game-over button shows until the local player loses.
            Assert.Contains("[btnGameOver]", Ui.Screen());
            Raise(new EventOnLocalPlayerLose());
            Assert.DoesNotContain("btnGameOver", Ui.Screen());
        }
}
}
