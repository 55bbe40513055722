// The start's part of the tutorial, analytics and admin prefabs (DESIGN.md, Wiring): the first scene's
// analytics objects, the home menu's guided-steps runner and hand pointer, and the admin panel's
// content tabs, built in code as the scene and prefabs would hold them.
using System;
using System.Linq;
using MidaTra.Runtime.Features.HomeMenu;
using Quantum;
using Quarito.TutorialAction;
using StandIn;
using TMPro;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    public static class Tutorial
    {
        /// <summary>The hand that points at a button to tap.</summary>
        public static void Setup() => Wiring.RegisterPrefab("hand_guild_to_click", parent =>
        {
            var hand = Wiring.Create<Image>("hand_guild_to_click", parent);
            hand.sprite = Sprite.Create("hand");
            return hand.gameObject;
        });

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
