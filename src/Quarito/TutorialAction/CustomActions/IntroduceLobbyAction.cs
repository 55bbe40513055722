/*
 * Tutorial step that shows a centered welcome tooltip over the modal container and waits for the
 * player to dismiss it. It then pauses DelayAfterAction seconds and records the IntroduceLobby
 * step as complete.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Interactivity;

namespace  Quarito.TutorialAction.CustomActions
{
    public class IntroduceLobbyAction: IAction<TutorialActionResult>
    {
        public float DelayAfterAction { get; set; }
        private readonly TutorialDataAsset _tutorialDataAsset;
      
        public IntroduceLobbyAction(TutorialDataAsset tutorialDataAsset)
        {
            _tutorialDataAsset = tutorialDataAsset;
        }

        public async UniTask<TutorialActionResult> ExecuteAsync(System.Threading.CancellationToken token)
        {
            try
            {
                var modalContainer = ModalContainer.Find("Modal_Container");
                var tooltip = await Tooltip.Show("dialog_message_tutorial",
                    "Welcome to the waiting room!\nYou can take a break here after returning from battles\n Feel free to explore it!", TipPosition.Center,
                    (RectTransform)modalContainer.transform, 50, true);
                // Keeps the tooltip from being closed during its first second.
                tooltip.LockCloseForSeconds(1);
                // The step is recorded only after the tooltip hides and the delay finishes, so a
                // cancellation before then leaves it unrecorded.
                await tooltip.AfterHide.WaitAsync(token);
                await UniTask.Delay(TimeSpan.FromSeconds(DelayAfterAction), cancellationToken:token);
                _tutorialDataAsset.OnCompleteStep(TutorialDataModel.TutorialStep.IntroduceLobby, 0);
                return TutorialActionResult.Completed;
            }
            catch (Exception e)
            {
                CommonLog.LogError(e);
                // Cancellation maps to Canceled, and every other exception falls through to Failed
                // below.
                if (e is OperationCanceledException)
                    return TutorialActionResult.Canceled;
            }
            return TutorialActionResult.Failed;
        }
    }
}
