// The start's part of a match's end (DESIGN.md, Wiring): the first scene's pause handler and battle-end
// service, the map's round-over, drop and spectating parts, the BattleEnd scene between rounds and at the
// match's end, and the BattleEndReward scene, built in code as the scenes would hold them.
using System.Linq;
using BrunoMikoski.AnimationSequencer;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Start
{
    static class BattleEnd
    {
        public static void Register()
        {
            Wiring.Join("pauseGameEvent", "_onPauseGameEvent");
            Scenes.Register(Constant.SCENE_BATTLE_END, BuildBattleEnd);
            Scenes.Register(Constant.SCENE_BATTLE_END_REWARD, BuildReward);
        }

        /// <summary>The first scene's pause handler and the battle-end service.</summary>
        public static void FirstScene(Transform root)
        {
            Wiring.Create<HandleApplicationPause>("HandleApplicationPause", root);
            var service = typeof(Constant).Assembly.GetType("BattleEndService");
            Wiring.SceneObjects[service] = Wiring.Create(service, service.Name, root);
        }

        /// <summary>The map's end of round, drop detection and tutorial check; on the HUD, the followed player's name with the spectator's panels and the stop-watching button.</summary>
        public static void Map(Transform root, Transform hud)
        {
            Wiring.Create<RoundOverHandler>("RoundOverHandler", root);
            Wiring.Create<DetectIngamePhotonDisconnect>("DetectIngamePhotonDisconnect", root);
            Wiring.Create<CompleteTutorialChecker>("CompleteTutorialChecker", root);
            var names = Wiring.Create<DisplayPlayerName>("spectating", hud);
            var spectator = names.transform.Find("spectator");
            Match.Label(spectator, "SPECTATING");
            names.transform.Find("playerName").SetParent(spectator, false);
            Match.Label(names.transform.Find("tapTofollowNextPlayer"), "TAP TO FOLLOW THE NEXT PLAYER");
            var button = Wiring.Create<Button>("btnStopWatching", hud);
            var stop = button.gameObject.AddComponent<CancelWatchGameButton>();
            Wiring.Fill(stop);
            button.onClick.AddListener(stop.OnClickCancel);
        }

        /// <summary>
        /// Between rounds and at the match's end: the round's players fall out or qualify (phase 1:
        /// the characters, the remaining count, the rounds' progress), then the winner (phase 2).
        /// </summary>
        static void BuildBattleEnd()
        {
            var root = new GameObject("BattleEnd", typeof(RectTransform));
            root.SetActive(false);
            root.AddComponent<Canvas>();
            var screen = Wiring.Create<BattleEndScreenBehaviour>("BattleEndScreen", root.transform);
            Host.Nest(screen.gameObject, ("battleEndAnimation", "Phase1"), ("progressBarUpdate", "Phase1"), ("winnerAnimation", "Phase2"));
            screen.transform.Find("Phase2").gameObject.SetActive(false);
            Host.BuildIngameSound(root.transform);

            var anim = screen.GetComponentInChildren<BattleEndAnimation>(true)
                .Set("fallStateDuration", 1f).Set("barrierDuration", 0.5f).Set("updateTextDelay", 0.3f).Set("initialCameraOffset", new Vector3(0f, 2f, -6f));
            anim.Set("listCharacter", Enumerable.Range(0, 8).Select(i => Character(anim.transform, i)).ToArray());
            anim.GetComponentInChildren<SFXSoundTrigger>(true).Set("config", Match.Sound("playerQualifiedSound"));
            Steps(anim.transform.Find("animationBattleEnd"), (0.2f, anim.SetBearAnim), (0.5f, anim.PlayCharacterFallOut), (1f, anim.PlayCharacterProtection),
                (0.5f, anim.PlayCelebrationEffect), (1.5f, anim.SignalDoneAnimation));

            var winner = screen.GetComponentInChildren<WinnerChickenDinnerAnimation>(true);
            Match.Label(winner.transform, "WINNER WINNER CHICKEN DINNER!");
            winner.transform.Find("victoryAnimation").GetComponent<AnimationSequencerController>().AnimationSteps
                .Add(new DOTweenAnimationStep { Target = winner.gameObject, Duration = 2f });
            root.SetActive(true);
        }

        /// <summary>A round player's character: its body (still until it falls out), name and skin's spawn point.</summary>
        static CharacterBattleEnd Character(Transform parent, int index)
        {
            var body = Wiring.Create<Rigidbody>("character" + index, parent);
            body.isKinematic = true;
            body.transform.localPosition = new Vector3(index * 1.5f - 5f, 0f, 0f);
            var character = body.gameObject.AddComponent<CharacterBattleEnd>().Set("rigidBody", body).Set("yDeathZone", -66f)
                .Set("minForceX", 2f).Set("maxForceX", 4f).Set("minForceY", 6f).Set("maxForceY", 9f);
            Wiring.Fill(character);
            var fall = body.GetComponentInChildren<FallSFXBattleEnd>(true);
            fall.Set("config", new SoundConfigWithSource { Config = Match.Sound("fallSound"), Source = fall.gameObject.AddComponent<AudioSource>() });
            body.gameObject.SetActive(false);
            return character;
        }

        /// <summary>The sequencer's steps, each calling its method after its delay.</summary>
        static void Steps(Transform sequencer, params (float delay, UnityAction call)[] steps)
        {
            var controller = sequencer.GetComponent<AnimationSequencerController>();
            foreach (var (delay, call) in steps)
            {
                var step = new CallbackAnimationStep { Delay = delay };
                step.Callback.AddListener(call);
                controller.AnimationSteps.Add(step);
            }
        }

        /// <summary>The match's reward: the player's hero, the trophies won on the trophy bar, and the way home.</summary>
        static void BuildReward()
        {
            var root = new GameObject("BattleEndReward", typeof(RectTransform));
            root.SetActive(false);
            root.AddComponent<Canvas>();
            var reward = Wiring.Create<BattleEndReward>("BattleEndReward", root.transform);
            Host.WithPreview(reward.gameObject);
            var bar = reward.GetComponentInChildren<TrophyBarProgress>(true);
            bar.GetComponentInChildren<ProgressBarAnimation>(true).Set("duration", 1f);
            Steps(reward.transform.Find("rewardSequencer"), (0.5f, bar.DoAnimationProcess));
            Wiring.Create<Button>("btnHome", reward.transform).onClick.AddListener(reward.BackToMenu);
            Wiring.Create<TutorialBattleAnalytic>("TutorialBattleAnalytic", root.transform);
            root.SetActive(true);
        }
    }
}
