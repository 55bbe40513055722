// The start's part of a round's scenes and prefabs (DESIGN.md, Wiring): the LoadingGame scene, the map
// assets of the game configs with their map scenes (the camera rig, the input, the HUD every mode
// shares and each mode's own HUD), the players' in-game skins and the player's entity view, built in
// code as the scenes and prefabs would hold them.
using System.Collections.Generic;
using System.Linq;
using BrunoMikoski.AnimationSequencer;
using Cinemachine;
using Quantum;
using StandIn;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Start
{
    static class Match
    {
        const string PlayerView = "PlayerCharacter";

        public static void Register()
        {
            Wiring.Join("inputCameraRotation", "inputRotateCamera", "cameraRatateComp");
            Wiring.Join("eventSceneGameActivated", "gameSceneStartEvent");
            Wiring.Join("inputDirectionComp", "inputDirectionMovement");
            Scenes.Register(Constant.SCENE_LOADING_GAME, BuildLoadingGame);
            foreach (var map in Wiring.Asset<GameConfigs>().AllMapConfig)
            {
                var asset = ScriptableObject.CreateInstance<MapAsset>();
                asset.name = map.mapAssetName;
                asset.Settings.Scene = map.mapAssetName;
                asset.MapDescription = Wiring.Asset<GameConfigs>().GetGameModeCofigByMode(map.gameMode).goalKey;
                Wiring.RegisterAsset((string)map.mapAssetRef.RuntimeKey, asset);
                var mode = map.gameMode;
                Scenes.Register(map.mapAssetName, () => BuildMap(mode));
            }
            RegisterSkins();
        }

        // ---- the loading scene --------------------------------------------------------------------

        /// <summary>From the lobby home, the set-up waits for the local character's fly-up to be done.</summary>
        static void BuildLoadingGame()
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == Constant.SCENE_HOME) BuildLoadingGame<LoadingGameSceneController>("_OnLocalDoneFlyUpSO");
            else BuildLoadingGame<LoadingGameSceneController>();
        }

        /// <summary>
        /// The loading screen of a round: its controller with the UI, the intro animation (its setup
        /// unloads the scene left behind, its end lets the loading go on) and the Quantum callbacks.
        /// The setup runs at the start, after a round's battle end once it is complete, or once on
        /// the first of the channels given.
        /// </summary>
        internal static void BuildLoadingGame<T>(params string[] setupOn) where T : LoadingGameSceneController
        {
            var root = new GameObject("LoadingGame", typeof(RectTransform));
            root.SetActive(false);
            root.AddComponent<Canvas>();
            var controller = Wiring.Create<T>("LoadingGameSceneController", root.transform);
            var anim = Wiring.Create<LoadingGameAnimController>("LoadingGameAnimController", root.transform);
            anim.transform.Find("_startAnim").GetComponent<AnimationSequencerController>().OnFinishedEvent.AddListener(controller.PlayShowMapAnimComplete);
            var setup = new UnityEvent();
            setup.AddListener(controller.UnloadOldScene);
            setup.AddListener(anim.PlayAnim);
            if (setupOn.Length > 0)
            {
                var listeners = new GameObject("setupListeners");
                listeners.transform.SetParent(root.transform, false);
                setup.AddListener(() => listeners.SetActive(false));
                foreach (var channel in setupOn)
                    Wiring.Fill(listeners.AddComponent<GameEventVoidSOListener>().Set("GameEvent", Comp<GameEventVoidSO>(channel)).Set("UnityEventResponse", setup));
            }
            // After a round's battle end, that scene is left (and the intro plays) once it is complete.
            else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == Constant.SCENE_BATTLE_END)
                Wiring.Create<GameEventVoidSOListener>("battleEndComplete", root.transform)
                    .Set("GameEvent", Comp<GameEventVoidSO>("onBattleEndComplete")).Set("UnityEventResponse", setup);
            else anim.Set("_setupAtStart", setup);
            Wiring.Create<CustomCallbacks>("CustomCallbacks", root.transform);
            root.SetActive(true);
        }

        // ---- the map scenes -----------------------------------------------------------------------

        /// <summary>A map scene: the simulation's view glue, the camera rig, the input, the shared HUD and the mode's HUD, the in-game sounds; the player's view is the map's entity view.</summary>
        static void BuildMap(GameMode mode)
        {
            var root = new GameObject("Map", typeof(RectTransform));
            root.SetActive(false);
            Wiring.Create<QuantumGameUpdater>("QuantumGameUpdater", root.transform);
            Wiring.Create<GameStateObserver>("GameStateObserver", root.transform);
            Wiring.Create<CameraTargetLocator>("CameraTargetLocator", root.transform);
            CameraRig(root.transform, mode);

            // A mobile build: the controls' MobileControlCanvas removes the PCInputTracker; green-light/red-light's
            // own keyboard tracker is no PCInputTracker it would find, so that map holds none.
            Inputs(root.transform, mode == GameMode.GreenLightRedLight ? null : typeof(PCInputTracker));

            var hud = new GameObject("IngameCanvas", typeof(RectTransform));
            hud.transform.SetParent(root.transform, false);
            hud.AddComponent<Canvas>();
            Controls(hud.transform);
            Wiring.Create<CounDownScript>("startCountdown", hud.transform);
            Wiring.Create<StartGameTimer>("StartGameTimer", hud.transform);
            Wiring.Create<MatchCountDownDisplay>("matchTimer", hud.transform);
            Wiring.Create<TeamPointDisplay>("teamPoints", hud.transform);
            Host.BuildIngameSound(root.transform);
            // The map's name played as the scene starts, its goal, and the HUD shown once the round plays.
            Wiring.Create<GameGoalDisplay>("goal", Wiring.Create<UIIntroduceMap>("introduceMap", hud.transform).transform);
            Wiring.Create<ShowObjWhenGameStartPlaying>("showWhenPlaying", hud.transform)
                .Set("allObjCanvas", new List<AnimationSequencerController> { Wiring.Create<AnimationSequencerController>("hudAppear", hud.transform) });
            Flagpole(root.transform);
            var obstacle = Wiring.Create<EntityView>("Obstacle", root.transform);
            Wiring.Fill(obstacle.gameObject.AddComponent<ImpulseCameraOnCollision>().Set("objEntityView", obstacle)
                .Set("impulseConfig", new CameraImpulseConfig { force = 1f }));
            ModeHud(hud.transform, mode);
            BattleEnd.Map(root.transform, hud.transform);
            Tutorial.Map(root.transform, hud.transform, mode);

            var playerView = PlayerView + mode;
            if (!Wiring.HasPrefab(playerView)) Wiring.RegisterPrefab(playerView, parent => Player(parent, mode));
            QuantumGame.EntityViewFactory = (game, entity) => Object.Instantiate(Wiring.Prefab(playerView)).GetComponent<EntityView>();
            root.SetActive(true);
        }

        /// <summary>The local input with its jump and dance buttons, and the keyboard's tracker.</summary>
        internal static void Inputs(Transform root, System.Type tracker)
        {
            var input = Wiring.Create<LocalInput>("LocalInput", root);
            input.Set("listInput", new List<LocalInput.InputConfig>
            {
                new LocalInput.InputConfig { inputType = InputButtonType.Button2, input = Comp<BoolComp>("inputJumpComp"), priority = 1 },
                new LocalInput.InputConfig { inputType = InputButtonType.Button3, input = Comp<BoolComp>("inputDanceComp"), priority = 0 },
            });
            if (tracker != null) Wiring.Create(tracker, "PCInputTracker", root);
        }

        /// <summary>The main camera with the follow camera (green-light/red-light's lifts at a fatality), the intro fly-through and the shakes.</summary>
        static void CameraRig(Transform root, GameMode mode)
        {
            var camera = Wiring.Create<Camera>("Main Camera", root);
            camera.gameObject.tag = "MainCamera";
            var go = camera.gameObject;
            Wiring.Fill(go.AddComponent(mode == GameMode.GreenLightRedLight ? typeof(CameraFollowerGreenRed) : typeof(CameraFollower))
                .Set("offset", new Vector3(0f, 1.5f, -6f)).Set("rotateSpeed", 10f));
            Wiring.Fill(go.AddComponent<CameraShakeManager>());
            var path = Wiring.Create<CinemachineSmoothPath>("introPath", root);
            var leg = ScriptableObject.CreateInstance<CameraPath>();
            leg.path = path;
            leg.direction = path.transform;
            leg.speed = 1f;
            Wiring.Fill(go.AddComponent<CameraIntroMap>().Set("path", new List<CameraPath> { leg }));
        }

        /// <summary>
        /// The player's touch controls (joystick, jump, dance) under the mobile build's MobileControlCanvas, faded
        /// out until the start countdown, hidden for spectators and once the local player is out, has qualified
        /// or the round is over; the UI's command buttons.
        /// </summary>
        internal static void Controls(Transform hud)
        {
            var controls = new GameObject("Controls", typeof(RectTransform));
            controls.transform.SetParent(hud, false);
            var group = controls.AddComponent<CanvasGroup>();
            group.alpha = 0f;
            group.blocksRaycasts = false;
            controls.AddComponent<MobileControlCanvas>().Set("canvasGroupMobile", group).Set("forceMobileControl", true);
            foreach (var type in new[] { typeof(DisableWhenDeath), typeof(DisableWhenQualified), typeof(DisableWhenGameOver) })
                Wiring.Fill(controls.AddComponent(type));
            var joystick = Wiring.Create<JoystickMove>("joystick", controls.transform);
            joystick.transform.position = new Vector3(300f, 300f, 0f);
            Wiring.Fill(joystick.gameObject.AddComponent<DisableWhenEliminated>());
            var moved = new UnityEvent<Vector2>();
            moved.AddListener(Comp<Vector2Comp>("inputDirectionComp").SetValue);
            joystick.Set("onUpdateValue", moved);
            Hold(controls.transform, "btnJump", Comp<BoolComp>("inputJumpComp"));
            Hold(controls.transform, "btnDance", Comp<BoolComp>("inputDanceComp"));
            Wiring.Create<CameraRotateControlMobile>("cameraRotate", controls.transform);
            Command<QTCommandWinInstancely, CommandWinInstancely>(controls.transform, "btnWinNow");
            Command<QTCommandGameOver, CommandGameOver>(controls.transform, "btnGameOver");
        }

        /// <summary>A touch button that holds the input on while it is pressed.</summary>
        internal static void Hold(Transform parent, string name, BoolComp input)
        {
            var button = Wiring.Create<Image>(name, parent);
            button.sprite = Sprite.Create(name);
            var trigger = button.gameObject.AddComponent<EventTrigger>();
            foreach (var (id, value) in new[] { (EventTriggerType.PointerDown, true), (EventTriggerType.PointerUp, false) })
            {
                var entry = new EventTrigger.Entry { eventID = id };
                entry.callback.AddListener(_ => input.SetValue(value));
                trigger.triggers.Add(entry);
            }
        }

        /// <summary>A button that sends the command.</summary>
        static void Command<T, TCommand>(Transform parent, string name) where T : QTSendCommandNoParamBase<TCommand> where TCommand : Photon.Deterministic.DeterministicCommand, new()
        {
            var button = Wiring.Create<Button>(name, parent);
            button.onClick.AddListener(button.gameObject.AddComponent<T>().Invoke);
        }

        /// <summary>A capture point of the map: its entity's view with the capture display.</summary>
        static void Flagpole(Transform root)
        {
            var pole = Wiring.Create<EntityView>("Flagpole", root);
            var display = Wiring.Create<FlagpoleDisplay>("flagpoleDisplay", pole.transform).Set("entityView", pole)
                .Set("neutralMat", Material("neutral")).Set("teamAMat", Material("teamA")).Set("teamBMat", Material("teamB"));
            display.transform.Find("progressTxt").SetParent(Wiring.Create<Canvas>("progressCanvas", display.transform).transform, false);
        }

        /// <summary>The mode's own HUD.</summary>
        static void ModeHud(Transform hud, GameMode mode)
        {
            switch (mode)
            {
                case GameMode.GreenLightRedLight:
                    Wiring.Create<TimeController>("gameTime", hud);
                    var light = Wiring.Create<LightController>("light", hud);
                    Label(light.transform.Find("greenTxt"), "GREEN LIGHT");
                    Label(light.transform.Find("redTxt"), "RED LIGHT");
                    Wiring.Create<GLRL_UIQualifiedTracker>("qualified", hud);
                    Wiring.Create<CountEliminatedPerRedLight>("eliminatedPerRedLight", hud);
                    break;
                case GameMode.HotPotato:
                    var eliminated = Wiring.Create<HotPotato_UIEliminatedCount>("eliminated", hud);
                    Sequence(eliminated, "annouceEliminated").OnStartEvent.AddListener(eliminated.UpdateCurrentNumEliminatedPlayer);
                    Sequence(eliminated, "updateEliminated").OnStartEvent.AddListener(eliminated.UpdateNumEliminatedPlayer);
                    Label(Wiring.Create<BombCountDownDisplay>("bombCountDown", hud).transform.Find("textBox"), "THE BOMB IS ABOUT TO EXPLODE");
                    Wiring.Create<GameTimeTracker>("deaths", hud).Set("gameMode", (int)GameMode.HotPotato);
                    break;
                case GameMode.LaserDance:
                    Wiring.Create<LaserDanceEliminatedCount>("eliminated", hud);
                    var state = Wiring.Create<LaserDanceGameStateOb>("laserDanceState", hud);
                    var death = state.GetComponentInChildren<Text>(true);
                    death.text = "YOU ARE OUT";
                    death.enabled = false;
                    Wiring.Create<LaserDanceTime>("laserDanceTime", hud);
                    Wiring.Create<GameTimeTracker>("deaths", hud).Set("gameMode", (int)GameMode.LaserDance);
                    break;
                case GameMode.TileFall:
                    Wiring.Create<LaserDanceEliminatedCount>("eliminated", hud);
                    break;
                case GameMode.ObstacleRacing:
                    Wiring.Create<OR_UICountNumberQualified>("qualified", hud);
                    Wiring.Create<OR_UIGameTimeTracker>("raceTimer", hud);
                    Wiring.Create<CountWinPlayer>("wins", hud);
                    break;
            }
        }

        static AnimationSequencerController Sequence(Component owner, string field) =>
            owner.transform.Find(field).GetComponent<AnimationSequencerController>();

        /// <summary>The text a prefab's label holds.</summary>
        internal static void Label(Transform at, string text) => Wiring.Create<Text>("label", at).text = text;

        // ---- the player -------------------------------------------------------------------------

        /// <summary>
        /// The player's entity view: the view registry, the in-game skin with its cosmetics and their
        /// controls, the animator driven by the simulation (with the fatality in green-light/red-light,
        /// the bomb in hot potato), the death and respawn effects, the move sounds, the fly-down, the
        /// marker over the followed player and the team colour.
        /// </summary>
        static GameObject Player(Transform parent, GameMode mode)
        {
            var view = Wiring.Create<EntityView>(PlayerView, parent);
            var go = view.gameObject;
            Wiring.SceneObjects[typeof(EntityView)] = view;
            try
            {
                var player = On<PlayerEntityView>(go);
                Wiring.SceneObjects[typeof(PlayerEntityView)] = player;
                var skin = On<IngameSkinControl>(go);
                Wiring.SceneObjects[typeof(IngameSkinControl)] = skin;
                On<IngameCosmeticData>(go);
                Wiring.SceneObjects[typeof(GlowCosmeticProvider)] = On<GlowCosmeticProvider>(go);
                On<IngameGlowCosmeticControl>(go);
                Wiring.SceneObjects[typeof(IngameFootPrintCosmeticProvider)] = On<IngameFootPrintCosmeticProvider>(go);
                Wiring.Fill(go.AddComponent(typeof(Constant).Assembly.GetType("IngameFootprintCosmeticControl")));
                Wiring.SceneObjects[typeof(DanceAnimationCosmeticProvider)] = On<DanceAnimationCosmeticProvider>(go);
                On<IngameDanceInputControl>(go);
                var model = new GameObject("model", typeof(RectTransform));
                model.transform.SetParent(go.transform, false);
                Wiring.Fill(model.AddComponent(mode == GameMode.GreenLightRedLight ? typeof(CharacterAnimatorControllerWithFatality) : typeof(CharacterAnimationController)));
                Wiring.Fill(model.AddComponent<AnimationPlayerDeath>().Set("deathEffect", Effect("DeathEffect")));
                var death = On<CharacterDeathEffect>(go);
                death.Set("fallOffSoundconfig", new SoundConfigWithSource { Config = Sound("fallOffSound"), Source = go.AddComponent<AudioSource>() });
                var sounds = go.AddComponent(mode == GameMode.HotPotato ? typeof(HotPotatoOnCharacterSFXListener) : typeof(OnCharacterSFXListener));
                if (sounds is HotPotatoOnCharacterSFXListener)
                    sounds.Set("getBombSoundConfigList", new List<SoundItemConfig> { Sound("getBombSound") }).Set("transferBombSoundConfigList", new List<SoundItemConfig> { Sound("passBombSound") });
                Wiring.Fill(sounds);
                // The fly-down at the countdown (the back bling shown once it starts) and the marker over the followed player.
                var backBling = On<BackBlingCosmeticProvider>(go).Set("_type", CosmeticAddInType.BackBlingCosmetic);
                Wiring.Fill(go.AddComponent<CharacterStartGame>().Set("_characterStartGameAnimation", On<CharacterStartGameAnimation>(go)).Set("_backBlingCosmeticProvider", backBling));
                Wiring.Create<CharacterPointing>("pointing", go.transform);
                On<TeamIdentifyDisplay>(go).Set("teamAMat", Material("teamA")).Set("teamBMat", Material("teamB"));
                if (mode == GameMode.HotPotato)
                {
                    var explode = Effect("ExplodeEffect", Shake);
                    Wiring.Fill(model.AddComponent<BombDisplayController>().Set("bombPrefab", Effect("Bomb", bomb => Wiring.Fill(bomb.AddComponent<BombReference>())))
                        .Set("explodeEffect", explode));
                    Wiring.Fill(model.AddComponent<BombDisplay>().Set("bombExplodeEffect", explode));
                }
            }
            finally
            {
                foreach (var type in new[] { typeof(EntityView), typeof(PlayerEntityView), typeof(IngameSkinControl), typeof(GlowCosmeticProvider),
                             typeof(IngameFootPrintCosmeticProvider), typeof(DanceAnimationCosmeticProvider) })
                    Wiring.SceneObjects.Remove(type);
            }
            return go;
        }

        /// <summary>An effect's or a prop's prefab: a blank placeholder object, with the parts given.</summary>
        internal static GameObject Effect(string key, System.Action<GameObject> parts = null)
        {
            if (!Wiring.HasPrefab(key))
                Wiring.RegisterPrefab(key, parent =>
                {
                    var go = Wiring.Create<Transform>(key, parent).gameObject;
                    parts?.Invoke(go);
                    return go;
                });
            return Wiring.Prefab(key);
        }

        /// <summary>An effect that shakes the camera from where it shows.</summary>
        static void Shake(GameObject effect) => Wiring.Fill(effect.AddComponent<ImpulseCameraOnEnable>().Set("config",
            new ImpulseWithSourceConfig { source = effect.AddComponent<CinemachineImpulseSource>(), impulseConfig = new CameraImpulseConfig { force = 1f } }));

        /// <summary>A sound: its config asset, with a blank clip of its name.</summary>
        internal static SoundItemConfig Sound(string name) => (SoundItemConfig)Wiring.Channel(typeof(SoundItemConfig), name);

        /// <summary>A material asset: a blank placeholder.</summary>
        static Material Material(string name) => new Material((Material)null) { name = name };

        static T On<T>(GameObject go) where T : Component
        {
            var component = go.AddComponent<T>();
            Wiring.Fill(component);
            return component;
        }

        /// <summary>
        /// The simulation's skin data of each skin of the skin config (what the config's Skin refers
        /// to), and its in-game skin prefab: a blank model with its animator and attach points.
        /// </summary>
        static void RegisterSkins()
        {
            var skins = Wiring.Asset<SkinConfig>().DicSkinInfo;
            foreach (var id in skins.Keys.ToList())
            {
                var info = skins[id];
                var key = info.IngameSkinAssetRef?.RuntimeKey as string;
                if (string.IsNullOrEmpty(key)) continue;
                var data = ScriptableObject.CreateInstance<SkinDataConfigAsset>();
                data.name = key;
                data.skinId = id;
                data.SkinAssetReference = new AssetReference(key);
                Wiring.RegisterAsset("SkinData/" + key, data);
                info.Skin = new AssetRefSkinDataConfig { Id = data.Settings.Guid };
                skins[id] = info;
                if (!Wiring.HasPrefab(key))
                    Wiring.RegisterPrefab(key, parent =>
                    {
                        var model = Wiring.Create<Animator>(key, parent);
                        foreach (var point in new[] { "BackBlingAttachPoint", "GlowAttachPoint" }) new GameObject(point).transform.SetParent(model.transform, false);
                        return model.gameObject;
                    });
            }
        }

        internal static T Comp<T>(string field) where T : ScriptableObject => (T)Wiring.Channel(typeof(T), field);
    }
}
