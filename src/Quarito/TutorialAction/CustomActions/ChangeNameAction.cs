/*
 * Tutorial step that opens the change-name profile modal, waits for the player to finish renaming,
 * and then records the ChangeName step as complete on the tutorial data asset.
 */
using System;
using System.Threading;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using MidaTra.Runtime.Features.Profile;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Shared;

namespace  Quarito.TutorialAction.CustomActions
{
    public class ChangeNameAction: IAction<TutorialActionResult>
    {
        private readonly TutorialDataAsset _tutorialDataAsset;

        public ChangeNameAction(TutorialDataAsset tutorialDataAsset)
        {
            _tutorialDataAsset = tutorialDataAsset;
        }

        public async UniTask<TutorialActionResult> ExecuteAsync(CancellationToken token)
        {
            var modalContainer = ModalContainer.Find("Modal_Container");
            var option = new WindowOption("change_name_profile", true, 0, true);
            // The explicit cast throws if the pushed modal is not a ChangeNameProfile.
            var changeNameProfile = (ChangeNameProfile)await modalContainer.Push(option);

            // Waits on the state stream for the first Completed value. Cancelling the token throws
            // out of this method instead of returning a result, so the step is left unrecorded.
            var result = await changeNameProfile.ChangeNameState.FirstAsync(x => x == ChangeNameState.Completed, cancellationToken:token);
            if (result == ChangeNameState.Completed)
            {
                _tutorialDataAsset.OnCompleteStep(TutorialDataModel.TutorialStep.ChangeName, 0);
                return TutorialActionResult.Completed;
            }
            else
            {
                return TutorialActionResult.Failed;
            }
        }
    }
}
