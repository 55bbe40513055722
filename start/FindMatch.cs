// The start's part of the find-match prefabs (DESIGN.md, Wiring): the home menu's search panel with the
// fake player count, the lobby states with their switch animations, and the admin manager of the first
// scene, built in code as the prefabs would hold them.
using System;
using System.Linq;
using System.Reflection;
using BrunoMikoski.AnimationSequencer;
using DG.Tweening;
using MidaTra.Runtime.Features.HomeMenu;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
    public static class FindMatch
    {
        /// <summary>The match-found channel: raised by the match-found data, heard by the controller and the player count.</summary>
        public static void Setup() => Wiring.Join("_matchFoundEvent", "onMatchFoundWithoutDataCallback", "_onMatchFoundEvent");

        /// <summary>
        /// The home menu's search: the cancel button and the player count on a panel shown while
        /// searching; the controller and the screen drive one lobby state control, whose states
        /// home → finding → found (and back home) fade the play button, the panel and the cancel button.
        /// </summary>
        public static void HomeMenu(HomeMenuScreen home)
        {
            Transform Named(string n) => home.GetComponentsInChildren<Transform>(true).First(t => t.name == n);
            var panel = Faded("searchPanel", home.transform, 0f);
            Named("btnCancelFindMatch").SetParent(panel.transform, false);
            Named("goCanceling").SetParent(panel.transform, false);
            Wiring.Create<FakeFindMatchPlayerCount>("playerCount", panel.transform)
                .Set("_defaultFindMatchWaitTime", 10f).Set("_randomIncreaseMin", 1).Set("_randomIncreaseMax", 3);
            var play = Faded(Named("playButton").gameObject);
            var cancel = Faded(Named("btnCancelFindMatch").gameObject);

            var lobby = Named("homeAnimationController").GetComponent<HomeAnimationSequenceStateControl>();
            Named("_findMatchController").GetComponent<FindMatchController>().Set("homeAnimationSequence", lobby);
            HomeAnimationState State(string n) => Wiring.Create<HomeAnimationState>(n, lobby.transform);
            AnimationSequencerController Anim(string n, params (CanvasGroup group, float alpha)[] fades)
            {
                var anim = Wiring.Create<AnimationSequencerController>(n, lobby.transform);
                foreach (var (group, alpha) in fades)
                    anim.AnimationSteps.Add(new DOTweenAnimationStep
                    {
                        Target = group.gameObject, Duration = 0.02f, FlowType = anim.AnimationSteps.Count == 0 ? FlowType.Append : FlowType.Join,
                        Actions = { new Fade { Alpha = alpha } },
                    });
                return anim;
            }
            var atHome = State("stateHome");
            var finding = State("stateFinding");
            var found = State("stateFound");
            var toHome = Anim("toHome", (play, 1f), (panel, 0f), (cancel, 1f));
            Switch(atHome, (LobbyState.FINDING_MATCH, Anim("toFinding", (play, 0f), (panel, 1f)), finding));
            Switch(finding, (LobbyState.MATCH_FOUND, Anim("toFound", (cancel, 0f)), found), (LobbyState.AT_HOME, toHome, atHome));
            Switch(found, (LobbyState.AT_HOME, toHome, atHome));
            lobby.Set("curAnimState", atHome).Set("curUserLobbyState", LobbyState.AT_HOME)
                .Set("lobbyStateGroups", new[] { LobbyState.AT_HOME | LobbyState.SCENE_VIEW | LobbyState.FINDING_MATCH | LobbyState.MATCH_FOUND, LobbyState.IN_PARTY | LobbyState.NOT_IN_PARTY });
        }

        /// <summary>The admin panel: its buttons, fields and content tabs on the main panel, which stays closed.</summary>
        public static void Admin(NewAdminManager admin)
        {
            var main = admin.objMainPanel.transform;
            foreach (var child in admin.transform.Cast<Transform>().ToList())
                if (child != main && child != admin.btnSmallOpenAdmin.transform) child.SetParent(main, false);
            admin.contentObjs = new[] { "account", "endpoint", "game", "inventory", "tutorial" }
                .Select(n => { var tab = new GameObject(n, typeof(RectTransform)); tab.transform.SetParent(main, false); return tab; }).ToArray();
        }

        static CanvasGroup Faded(string name, Transform parent, float alpha)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            var group = Faded(go);
            group.alpha = alpha;
            return group;
        }

        static CanvasGroup Faded(GameObject go) => go.GetComponent<CanvasGroup>() ?? go.AddComponent<CanvasGroup>();

        /// <summary>Sets a lobby state's switches: to each state when the lobby state holds the flag, by that animation.</summary>
        static void Switch(HomeAnimationState from, params (LobbyState when, AnimationSequencerController anim, HomeAnimationState to)[] switches)
        {
            var field = typeof(HomeAnimationState).GetField("stateCanSwitchTo", BindingFlags.Instance | BindingFlags.NonPublic);
            var type = field.FieldType.GetElementType();
            var array = Array.CreateInstance(type, switches.Length);
            for (int i = 0; i < switches.Length; i++)
            {
                var entry = Activator.CreateInstance(type);
                type.GetField("stateToSwicth", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(entry, switches[i].when);
                type.GetField("switchAnim", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(entry, switches[i].anim);
                type.GetField("stateToSwitch", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(entry, switches[i].to);
                array.SetValue(entry, i);
            }
            field.SetValue(from, array);
        }

        /// <summary>A switch animation's action: fades the target's canvas group to the alpha.</summary>
        [Serializable]
        sealed class Fade : DOTweenActionBase
        {
            [SerializeField] public float Alpha;
            public override string DisplayName => "Fade";
            public override Type TargetComponentType => typeof(CanvasGroup);
            protected override Tweener GenerateTween_Internal(GameObject target, float duration) => target.GetComponent<CanvasGroup>().DOFade(Alpha, duration);
            public override void ResetToInitialState() { }
        }
    }
}
