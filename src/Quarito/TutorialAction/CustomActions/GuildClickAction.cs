/*
 * Tutorial step that highlights one home-menu or ranking-reward control, chosen by the target
 * enum. It waits Delay seconds and runs an optional prepended task whose failures are only logged.
 * If the main container's current screen is the home menu or the ranking reward screen, it awaits
 * the matching guidance, waits DelayAfter seconds and reports Completed. Any other screen gives
 * Canceled. An exception gives Failed, or Canceled when it is a cancellation.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Screen;

namespace Quarito.TutorialAction.CustomActions
{
    public class GuildClickAction : IAction<TutorialActionResult>
    {
        public Func<UniTask> CustomTask { get; set; }
        public float Delay { get; set; }
        public float DelayAfter { get; set; }
        /// <summary>
        /// Selects which guidance runs. It is set by the constructor and read only when
        /// ExecuteAsync reaches the switch.
        /// </summary>
        public TutorialHightLight target;

        public enum TutorialHightLight
        {
            ForcePlayExplain,
            Play,
            SoftGuidePlay,
            RankingReward,
            CloseRankingReward
        }

        public GuildClickAction(TutorialHightLight target)
        {
            this.target = target;
        }

        public async UniTask<TutorialActionResult> ExecuteAsync(System.Threading.CancellationToken token)
        {
            var cts = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(token);

            // This delay is outside the try, so a cancellation during it propagates to the caller.
            await UniTask.Delay(TimeSpan.FromSeconds(Delay), cancellationToken: token);
            try
            {
                if (CustomTask != null)
                    await CustomTask();
            }
            catch (Exception e)
            {
                CommonLog.LogError($"Failed to execute prepend action. {e}");
            }

            var container = ScreenContainer.Find("Main_Container");
            Debug.Log(container.Current);
            try
            {
                var window = container.Current;
                if (window is MidaTra.Runtime.Features.HomeMenu.HomeMenuScreen || window is RankingRewardScreen)
                {
                    // Each case casts the screen with as. When the target belongs to the other
                    // screen type, for example CloseRankingReward while the home menu is showing,
                    // the cast gives null, the call throws NullReferenceException, and the catch
                    // returns Failed.
                    switch (target)
                    {
                        case TutorialHightLight.Play:
                            await (window as MidaTra.Runtime.Features.HomeMenu.HomeMenuScreen)
                                .GuildToClickFindMatch(token).SuppressCancellationThrow();
                            break;

                        case TutorialHightLight.RankingReward:
                            await (window as MidaTra.Runtime.Features.HomeMenu.HomeMenuScreen)
                                .GuildToClickRankingReward(token).SuppressCancellationThrow();
                            break;

                        case TutorialHightLight.CloseRankingReward:
                            await (window as RankingRewardScreen).GuildToClickClose(token).SuppressCancellationThrow();
                            break;

                        case TutorialHightLight.ForcePlayExplain:
                            await (window as MidaTra.Runtime.Features.HomeMenu.HomeMenuScreen)
                                .ForceGuildToClickPlayExplain(token).SuppressCancellationThrow();

                            break;

                        case TutorialHightLight.SoftGuidePlay:
                            await (window as MidaTra.Runtime.Features.HomeMenu.HomeMenuScreen)
                                .SoftGuildToPlay(token).SuppressCancellationThrow();
                            break;
                    }

                    // Inside the try, so if the token was cancelled during a guidance call whose
                    // cancellation was suppressed, this wait throws and the step reports Canceled
                    // instead of Completed.
                    await UniTask.Delay(TimeSpan.FromSeconds(DelayAfter), cancellationToken: token);

                    return TutorialActionResult.Completed;
                }

                cts.Cancel();
                return TutorialActionResult.Canceled;
            }
            catch (Exception e)
            {
                CommonLog.LogError($"Failed to wail click play button. {e}");
                if (e is OperationCanceledException)
                    return TutorialActionResult.Canceled;

                return TutorialActionResult.Failed;
            }
        }
    }
}
