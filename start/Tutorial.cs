// The start's part of the tutorial, analytics and admin prefabs (DESIGN.md, Wiring): the first scene's
// analytics objects, the tutorial scene and the tutorial battles' loading scene, a map's tutorial and
// round-over analytics parts with the first battle's in-game steps, the home menu's guided-steps runner
// and hand pointer, and the admin panel's content tabs, built in code as the scenes and prefabs would
// hold them.
using System;
using System.Collections.Generic;
using System.Linq;
using MidaTra.Runtime.Features.HomeMenu;
using Photon.Deterministic;
using Quantum;
using Quarito.TutorialAction;
using StandIn;
using TMPro;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Start
{
    public static class Tutorial
    {
        /// <summary>The hand that points at a button to tap; the tutorial scene; the tutorial battles' loading scene, whose intro starts once the tutorial game is started or a local match found.</summary>
        public static void Setup()
        {
            Wiring.RegisterPrefab("hand_guild_to_click", parent =>
            {
                var hand = Wiring.Create<Image>("hand_guild_to_click", parent);
                hand.sprite = Sprite.Create("hand");
                return hand.gameObject;
            });
            Scenes.Register(Constant.SCENE_TUTORIAL, BuildTutorial);
            Scenes.Register(Constant.SCENE_LOADING_GAME_TUTORIAL, () =>
            {
                Match.BuildLoadingGame<LoadingGameTutorialSceneController>("_startTutGameEvent", "_matchFoundEvent");
                // The battle's start is logged once the match is made.
                var analytic = new GameObject("TutorialBattleAnalytic");
                analytic.SetActive(false);
                Wiring.Create<TutorialBattleAnalytic>("TutorialBattleAnalytic", analytic.transform).Set("start", true);
                analytic.SetActive(true);
            });
        }

        /// <summary>
        /// The tutorial scene: its camera, the tutorial map's game for the player, whose run ends in Loading (as the
        /// tutorial's own simulation ends it), with its timer; on Loading the scene switches to the first battle.
        /// </summary>
        static void BuildTutorial()
        {
            var root = new GameObject("Tutorial", typeof(RectTransform));
            root.SetActive(false);
            root.AddComponent<Canvas>();
            Wiring.Create<Camera>("Main Camera", root.transform).gameObject.tag = "MainCamera";
            Wiring.Create<QuantumGameUpdater>("QuantumGameUpdater", root.transform);
            Wiring.Create<GameStateObserver>("GameStateObserver", root.transform);
            Wiring.Create<OnChangeGameStateTutorial>("OnChangeGameStateTutorial", root.transform).Set("delaySwitchScene", 1f);
            Match.Label(root.transform, "TUTORIAL");
            Wiring.Create<MatchCountDownDisplay>("matchTimer", root.transform);
            root.SetActive(true);
            var player = new PlayerData { UserId = Wiring.Asset<PlayerDataAsset>().UserId, IsPlayer = true };
            PhotonManager.Instance.StartQuantumGame(default, new RuntimeConfig { listPlayerData = new[] { player } }, DeterministicGameMode.Local, null);
            QuantumRunner.Default.Game.EndStates = new[] { GameState.Loading };
        }

        /// <summary>
        /// A map's tutorial and analytics parts (the map is woken once built): the first-match setup and, in the first battle only, the
        /// in-game steps (tooltips, each passed once it closes), both started once the map's scene is
        /// active; the tutorial's analytics of the first battle's rounds (obstacle racing with its
        /// sections, tile fall, green-light/red-light); the mode's round-over analytics.
        /// </summary>
        public static void Map(Transform root, Transform hud, GameMode mode)
        {
            var started = new UnityEvent();
            Wiring.Create<GameEventVoidSOListener>("sceneGameActivated", root)
                .Set("GameEvent", Match.Comp<GameEventVoidSO>("eventSceneGameActivated")).Set("UnityEventResponse", started);
            started.AddListener(Wiring.Create<FisrtMatchOnly>("FisrtMatchOnly", root).Set("time", 3f).OnGameSceneStarted);

            var firstBattle = Wiring.Create<EnableInFirstPhaseTutorial>("firstBattleTutorial", hud).Set("listEnableBattle", new List<int> { 0 });
            var tooltip = Wiring.Create<TooltipMessageControl>("tooltip", firstBattle.transform).Set("skippableDelay", 1f).Set("autoSkipDelay", 4f);
            Host.Nest(tooltip.gameObject, ("textBox", "textContainer")).transform.Find("textContainer").gameObject.SetActive(false);
            var closed = ScriptableObject.CreateInstance<TutorialPassStepCondition>();
            var sender = Wiring.Create<PassStepConditionSender>("passStepSender", firstBattle.transform).Set("passStepCondition", closed);
            tooltip.OnCloseToolTip.AddListener(sender.CheckPassStep);
            IngameTutorialStep Step(string text)
            {
                var message = ScriptableObject.CreateInstance<IngameMessageConfig>().Set("message", text);
                var step = new IngameTutorialStep { stepName = text, stepActions = new UnityEvent(), passStepCondition = closed, passDelay = 0.5f };
                step.stepActions.AddListener(() => tooltip.ApplyText(message));
                return step;
            }
            var steps = Wiring.Create<InGameTutorialStepControl>("InGameTutorialStepControl", firstBattle.transform)
                .Set("tutorialSteps", new List<IngameTutorialStep> { Step("Move with the joystick, jump with the jump button"), Step("Qualify to reach the next round!") });
            started.AddListener(steps.OnGameSceneStarted);

            switch (mode)
            {
                case GameMode.ObstacleRacing:
                    Wiring.Create<TutorialRoundAnalytic>("TutorialDataAnalytic", root).Set("keyNameRoundEnd", "ob_end_round_1");
                    for (int section = 1; section <= 4; section++)
                        Wiring.Create<SectionPassObstacleRacingAnalytic>("TutorialObstacleRacingAnalytic", root).Set("passSectionIndex", section);
                    break;
                case GameMode.TileFall:
                    Wiring.Create<TutorialTileFallAnalytic>("TutorialDataAnalytic", root).Set("keyNameRoundStart", "ob_start_round_2").Set("keyNameRoundEnd", "ob_end_round_2");
                    break;
                case GameMode.GreenLightRedLight:
                    Wiring.Create<TutorialGLRLAnalytic>("TutorialDataAnalytic", root).Set("keyNameRoundStart", "ob_start_round_3").Set("keyNameRoundEnd", "ob_end_round_3");
                    break;
            }
            Wiring.Create(mode switch
            {
                GameMode.GreenLightRedLight => typeof(GreenLightRedLightRoundOverAnalytic),
                GameMode.HotPotato => typeof(HotPotatoRoundOverAnalytic),
                GameMode.LaserDance => typeof(LaserDanceRoundOverAnalytic),
                GameMode.TileFall => typeof(TileFallRoundOverAnalytic),
                _ => typeof(ObstacleRacingRoundOverAnalytic),
            }, "RoundOverAnalytic", root);
        }

        /// <summary>The first scene's analytics: the initiator that initialises the analytics asset, and the attribution's component.</summary>
        public static void FirstScene(Transform root)
        {
            Wiring.Create<FirebaseInitiator>(nameof(FirebaseInitiator), root);
            Wiring.Create<AdjustAnalytics>(nameof(AdjustAnalytics), root);
        }

        /// <summary>The home menu's runner of the guided steps, and the buttons its hints point at.</summary>
        public static void HomeMenu(HomeMenuScreen home)
        {
            GameObject Named(string n) => home.GetComponentsInChildren<Button>(true).First(b => b.name == n).gameObject;
            home.Set("objPlayButton", Named("playButton")).Set("objRRButton", Named("rankingRewardButton"));
            home.GetComponentInChildren<FindMatchController>(true).Set("timeRangeFindMatchLocal", new Vector2(2f, 4f));
            Wiring.Create<TutorialActionRunner>("tutorialActionRunner", home.transform);
        }

        /// <summary>
        /// The admin panel's controls in their content tabs (account, endpoint, game, inventory, tutorial),
        /// the difficulty choices, the full-game toggle and the unlock-all-heroes button.
        /// </summary>
        public static void Admin(NewAdminManager admin)
        {
            void Into(int tab, params Component[] controls)
            {
                foreach (var control in controls) control.transform.SetParent(admin.contentObjs[tab].transform, false);
            }
            var unlockHeroes = Wiring.Create<Button>("btnUnlockAllMinion");
            Into(0, admin.inputDeviceId, admin.toggleMultipleAccount, admin.btnApplyDeviceId, admin.inputBattleCount, admin.btnApplyBattleCount,
                admin.inputAdminAccessToken, admin.btnApplyAdminAccessToken);
            Into(1, admin.inputAuthService, admin.inputDataService, admin.inputVerifyService, admin.inputAnalyticService,
                admin.inputLeaderboardService, admin.inputStorageService, admin.btnApplyEndpoint);
            Into(2, admin.toggleFull3Game, admin.toggleApplyChoosedGameMode, admin.dropDownGameMode, admin.dropDownGameDifficulty);
            Into(3, admin.inputTrophy, admin.btnAddTrophy, admin.inputEnhancer, admin.btnAddEnhancer, unlockHeroes, admin.btnUnlockAllCosmetic,
                admin.inputGlowId, admin.btnApplyGlowId, admin.inputFootprintId, admin.btnApplyFootprintId);
            Into(4, admin.txtBattleCount, admin.toggleIsFakeBattleCount);
            admin.dropDownGameDifficulty.options.AddRange(Enum.GetNames(typeof(GameDifficulty)).Select(n => new TMP_Dropdown.OptionData(n)));
            UnityEventTools.AddPersistentListener(admin.toggleFull3Game.onValueChanged, admin.OnClickToggleFullGame);
            UnityEventTools.AddPersistentListener(unlockHeroes.onClick, admin.UnlockAllMinion);
        }
    }
}
