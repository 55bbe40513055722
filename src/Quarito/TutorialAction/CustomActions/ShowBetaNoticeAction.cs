/*
 * Tutorial step that pushes the beta notice popup and completes once the player agrees to the
 * terms. Any exception while waiting, cancellation included, is logged and reported as Failed.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Shared;

namespace Quarito.TutorialAction.CustomActions
{
    public class ShowBetaNoticeAction : IAction<TutorialActionResult>
    {
        public async UniTask<TutorialActionResult> ExecuteAsync(CancellationToken cancellationToken)
        {
            var modalContainer = ModalContainer.Find("Modal_Container");
            var wo = new WindowOption("BetaNoticePopup", true, 0, true);
            // The push and the cast are outside the try, so failures here propagate to the caller.
            var p = (BetaTestNoticePopup)(await modalContainer.Push(wo));
            try
            {
                await p.IsAgreeTerm.WaitAsync(cancellationToken);
                return TutorialActionResult.Completed;
            }
            catch (System.Exception e)
            {
                CommonLog.LogError(e);
                return TutorialActionResult.Failed;
            }
        }
    }
}
