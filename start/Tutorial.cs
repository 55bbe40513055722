// The start's part of the tutorial, analytics and admin prefabs (DESIGN.md, Wiring): the first scene's
// analytics objects, the home menu's guided-steps runner and hand pointer, built in code as the scene
// and prefabs would hold them.
using System.Linq;
using MidaTra.Runtime.Features.HomeMenu;
using Quarito.TutorialAction;
using StandIn;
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
    }
}
