/*
 * A star-rating modal. Each star button greys out the stars after the one clicked and records
 * whether the fifth star was picked. Sending invokes OnClickRating, pops the top of
 * "Modal_Container", and opens the store link only for a five-star rating. The content canvas and
 * animator are switched on once the push transition enters.
 */
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityEngine.UI;
using System;


public class PURating : Modal
{
	[SerializeField] Button[] ratingStarsButtons;
	[SerializeField] GameObject[] greyStars;
	[SerializeField] CanvasGroup _canvasContent;
	[SerializeField] Animator _animatorPopup;

	bool isFiveStarsRated = false;
	public Action OnClickRating;

	protected override void Start()
	{
		base.Start();
		for (int i = 0; i < ratingStarsButtons.Length; i++)
		{
			// A per-iteration copy, so each listener keeps its own star index instead of sharing
			// the loop variable.
			var index = i;
			ratingStarsButtons[i].onClick.AddListener(() =>
			{
				for (int j = 0; j <= index; j++)
				{
					greyStars[j].SetActive(false);
				}
				for (int j = index + 1; j < greyStars.Length; j++)
				{
					greyStars[j].SetActive(true);
				}

				// Index 4 is the fifth button, so only a full rating opens the game link when
				// sending.
				if (index == 4)
				{
					isFiveStarsRated = true;
				}
				else
				{
					isFiveStarsRated = false;
				}
			});
		}
	}

	public override void DidPushEnter()
	{
		base.DidPushEnter();
		CanvasGroupUtils.Enable(_canvasContent);
		_animatorPopup.enabled = true;
	}

	public void OnClickSend()
	{
		OnClickRating?.Invoke();
		// The popup is popped before the link opens, so a five-star rating closes the modal and
		// then leaves the app for the link.
		ClosePopup();
	
		if (isFiveStarsRated)
		{
			OpenLinkGame();
		}
	}

	public void ClosePopup()
	{
		var container = ModalContainer.Find("Modal_Container");
		container.Pop(false);
	}

	private void OpenLinkGame()
	{
		Application.OpenURL(Constant.LINK_GAME_BY_DEVICE);
	}
}
