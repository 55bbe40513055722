/*
 * On Awake, loads local review-invitation data. Only when the shared flag says the player returned
 * home after a battle does it decide whether to show the rating popup. The popup needs at least
 * minBattle battles, fewer than maxInviteCount invites, and no rating yet. The first invite shows
 * at once; later ones need intervalBattle battles since the last one. Showing it records the
 * invite, pushes "PopupRating", and marks the user as rated once send is pressed.
 */
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityEngine.UI;
using System;



public class ReviewInvitationController : MonoBehaviour
{
    [SerializeField] int intervalBattle;
    [SerializeField] int minBattle;
    [SerializeField] int maxInviteCount;

    [SerializeField] ReviewInvitationDataAsset reviewInviteLocalData;
    [SerializeField] PlayerDataAsset mainPlayerDataAsset;

    [SerializeField] BoolComp _boolCompReturnHomeFromBattleEnd;

    public void Awake()
    {
        reviewInviteLocalData.CheckAndLoadDataLocal();

		bool returnHomeFromBattleEnd = _boolCompReturnHomeFromBattleEnd.Value;
		if (returnHomeFromBattleEnd) CheckShowPopupRating();
	}

	private void CheckShowPopupRating()
    {
        if (mainPlayerDataAsset.BattleCount < minBattle || reviewInviteLocalData.totalInvited >= maxInviteCount)
        {
            return;
        }
        if(reviewInviteLocalData.hasRated){
            return;
        }

        if (reviewInviteLocalData.totalInvited != 0)
        {
            // E.g. with intervalBattle 10 and the last invite at battle 12, the next can show from
            // battle 22.
            if (mainPlayerDataAsset.BattleCount - reviewInviteLocalData.LastShowBattle >= intervalBattle)
            {
                ShowPopupRating();
            }
        }
        else
        {
            ShowPopupRating();
        }
    }

    private async void ShowPopupRating()
    {
        // The invite is recorded before the modal is pushed, so it counts toward maxInviteCount
        // and the interval even if the player only closes the popup.
        reviewInviteLocalData.OnShowInvite(mainPlayerDataAsset.BattleCount);
        var container = ModalContainer.Find("Modal_Container");

        var windowOption = new UnityScreenNavigator.Runtime.Core.Shared.WindowOption("PopupRating", true, 0, true);

        var PopupRating = (PURating)await container.Push(windowOption);
        // Fires on send whatever the star count, so any sent rating stops future invites.
        PopupRating.OnClickRating = () =>
        {
            reviewInviteLocalData.OnUserRated();
        };
    }
}
