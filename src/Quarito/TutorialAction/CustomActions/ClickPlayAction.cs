/*
 * Tutorial step that waits Delay seconds, runs an optional preparatory task, and then asks the
 * home menu screen to guide the player to the find-match button. It returns Completed once that
 * guidance ends.
 */
using System;
using Cysharp.Threading.Tasks;
using MidaTra.Runtime.Features.HomeMenu;
using UnityScreenNavigator.Runtime.Core.Screen;

namespace Quarito.TutorialAction.CustomActions
{
    public class ClickPlayAction: IAction<TutorialActionResult>
    {
        public Func<UniTask> CustomTask { get; set; }
        public float Delay { get; set; }

        
        public async UniTask<TutorialActionResult> ExecuteAsync(System.Threading.CancellationToken token)
        {
            var cts = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(token);
            
            // This wait sits outside both try blocks, so a cancellation here throws to the caller
            // instead of becoming Canceled.
            await UniTask.Delay(TimeSpan.FromSeconds(Delay), cancellationToken:token);
            // A failing CustomTask is only logged, and the step still goes on to the guidance.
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
            var window = container.Current;
            var homeMenuScreen = window as MidaTra.Runtime.Features.HomeMenu.HomeMenuScreen;

            try
            {
                // Only the home menu screen offers this guidance, so any other current screen ends
                // the step as Canceled. Because the guidance suppresses cancellation, a cancel
                // during it still returns Completed.
                if (container.Current is MidaTra.Runtime.Features.HomeMenu.HomeMenuScreen)
                {
                    await homeMenuScreen.GuildToClickFindMatch(token).SuppressCancellationThrow();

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
