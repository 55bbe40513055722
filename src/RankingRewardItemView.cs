/*
 * One row of the ranking reward list. SetupUI fills it for a milestone index: it sets the progress
 * bar and current-trophy marker, shows rank info on milestone 1, and picks the background, icon,
 * name and loads for the reward type. It then sets the claim state. Every SetupUI call takes a
 * fresh loading id from a static counter, and each async setter applies its result only if the
 * row's _curLoadingId still matches, so a reused row drops loads started for an earlier milestone.
 * Claiming calls the server, then opens the reward screen and marks the row claimed.
 */
using DG.Tweening;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using UnityEngine.Timeline;
using Quarito.ThetaDataAPI;
using TMPro;

public class RankingRewardItemView : MonoBehaviour
{
	/// <summary>
	/// Extra height given to the can-claim highlight on top of the loaded background's height.
	/// </summary>
	[SerializeField] private float _deltaSizeWithBG = 76;
	/// <summary>
	/// Loading ids wrap at this value: after 999999 the next id is 0.
	/// </summary>
	private const int MAX_LOADING_ID = 1000000;
	private const string BOX_NAME = "Rival Box";
	private const string COSMETIC_NAME = "Cosmetic";
	private const string HERO_REPLACE_NAME = "MinionFullAvatar_";
	private const string CURRENCY = "Enhancer";
	/// <summary>
	/// Shared by every instance; only its equality with a row's own _curLoadingId is ever checked.
	/// </summary>
	private static int loadingIdCount = 0;
	private const string TROPHY_RANK_COLOR = "#FFD15F";

	[Header("Data")]
	[Space(16)]
	[SerializeField] TrophySpriteConfig _trophySpriteConfig;
	[SerializeField] RankingRewardDataAsset _rankingRewardDataAsset;
	[SerializeField] UserRankingRewardDataAsset _userRankingRewardDataAsset;
	[Space(8)]
	[SerializeField] RankingRewardCosmeticBGConfig _rankingRewardCosmeticBGConfig;
	[SerializeField] RankingRewardCurrencyBGConfig _rankingRewardCurrencyBGConfig;
	[SerializeField] RankingRewardHeroBGConfig _rankingRewardHeroBGConfig;
	[SerializeField] RankingRewardBoxBGConfig _rankingRewardBoxBGConfig;
	[Space(8)]
	[SerializeField] CosmeticTypeImgConfig _cosmeticTypeImgConfig;
	/// <summary>
	/// Used only to find the cosmetic's type, for the small item-type badge.
	/// </summary>
	[SerializeField] CosmeticConfigAsset _cosmeticAddInConfig;
	[Space(8)]
	[SerializeField] CosmeticConfigAsset _cosmeticAddInConfigAsset;
	[SerializeField] CurrencyIconSprConfig _currencyIconSprConfig;
	[SerializeField] SkinConfig _skinConfig;
	[SerializeField] BoxSprIconConfig _boxSprIconConfig;
	[Header("Reward Processor")]
	[Space(16)]
	[SerializeField] SystemRewardProcessor _systemRewardProcessor;

	[Header("Event")]
	[Space(16)]
	[SerializeField] GameEventVoidSO _syncDataEvent;

	[Header("Trophy set up")]
	[Space(16)]
	[SerializeField] Slider _sliderProgress;
	[SerializeField] CanvasGroup _canvasGroupCurTrophy;
	[SerializeField] TextMeshProUGUI _txtCurTrophyCount;
	[Space(8)]
	[SerializeField] TextMeshProUGUI _txtTrophyToClaim;
	[Space(8)]
	[SerializeField] CanvasGroup _canvasRank;
	[SerializeField] Image _imgRank;
	[SerializeField] TextMeshProUGUI _txtRank;

	[Header("State")]
	[Space(16)]
	[SerializeField] CanvasGroup _canvasGroupReward;
	[SerializeField] private Image[] _imgsToDisabledWhenClaimedArr;
	[Space(8)]
	[SerializeField] Button _btnClaimReward;
	[Space(8)]
	[SerializeField] CanvasGroup _canvasGroupCanClaimReward;
	[SerializeField] RectTransform _rectCanClaimReward;
	[Space(8)]
	[SerializeField] CanvasGroup _canvasGroupClaimedReward;
	[SerializeField] Material _disableMat;

	[Header("Reward Info")]
	[Space(16)]
	[SerializeField] CanvasGroup _canvasGroupRewardAmount;
	[SerializeField] TextMeshProUGUI _txtRewardAmount;
	[Space(8)]
	[SerializeField] TextMeshProUGUI _txtRewardName;
	[Space(8)]
	[SerializeField] Image _imgRewardBG;
	[SerializeField] RectTransform _rectRewardBG;
	[Space(8)]
	[SerializeField] Image _imgMinionReward;
	[SerializeField] Image _imgRewardAtStaticCenterBig;
	[SerializeField] Image _imgRewardAtStaticCenterMid;
	[SerializeField] Image _imgRewardAtNativeCenter;
	[Space(8)]
	[SerializeField] CanvasGroup _canvasGroupItemTypeIcon;
	[SerializeField] Image _imgItemTypeIcon;

	/// <summary>
	/// Id of the latest SetupUI call on this row; async setters compare against it before writing.
	/// </summary>
	private int _curLoadingId;
	/// <summary>
	/// Milestone currently shown; OnClickClaim sends its id to the server.
	/// </summary>
	private ArenaMileStoneReward _thisViewReward;
	/// <summary>
	/// Image chosen by the reward-type switch; SetIconRewardImage writes the loaded sprite into it.
	/// </summary>
	private Image _imgIconToSet;

	private enum RewardClaimedState
	{
		CANT_CLAIM,
		CAN_CLAIM,
		CLAIMED
	}
	private void Awake()
	{
		_btnClaimReward.onClick.AddListener(OnClickClaim);
	}
	public void SetupUI(AddressableResourceCache assetCache, int itemIndex)
	{
		// E.g. with the counter at 41 this call gets id 42, and any earlier load on this row still
		// carrying 41 is ignored.
		loadingIdCount = (loadingIdCount + 1) % MAX_LOADING_ID;
		int loadingId = loadingIdCount;
		_curLoadingId = loadingId;

		int curUserTrophy = _userRankingRewardDataAsset.CurUserTrophy;

		_thisViewReward = _rankingRewardDataAsset.GetMilestoneRewardByIndex(itemIndex);

		ArenaMileStoneReward previousReward = _rankingRewardDataAsset.GetMilestoneRewardByIndex(itemIndex - 1);
		ArenaMileStoneReward nextReward = _rankingRewardDataAsset.GetMilestoneRewardByIndex(itemIndex + 1);

		// The bar spans from halfway to the previous milestone to halfway to the next one. With
		// milestones 100, 200, 400: left = 150, right = 300. The first row's left neighbour is at
		// int.MinValue, so the difference is taken in long.
		int leftTrophy = (int)(previousReward.trophyPoint + ((long)_thisViewReward.trophyPoint - previousReward.trophyPoint) / 2);
		// Same halfway rule on the right side. With milestones 100, 200, 400 this gives 300 for
		// the middle row.
		int rightTrophy = _thisViewReward.trophyPoint + ((nextReward.trophyPoint - _thisViewReward.trophyPoint) / 2);

		// Each remap covers one half of the bar: the left half runs from leftTrophy to this
		// milestone, the right half from the milestone to rightTrophy, and the slider value is
		// their sum.
		float leftTroProgress = Quarito.Utils.Remap(leftTrophy, _thisViewReward.trophyPoint, 0f, 0.5f, curUserTrophy);

		float rightTroProgress = Quarito.Utils.Remap(_thisViewReward.trophyPoint, rightTrophy, 0f, 0.5f, curUserTrophy);

		float finalProgress = leftTroProgress + rightTroProgress;

		_sliderProgress.value = finalProgress;

		// Adjacent rows' ranges meet at the halfway points, e.g. (150, 300] for milestone 200 and
		// (300, …] for 400, so with ascending milestones only one row shows the marker.
		if (leftTrophy < curUserTrophy && curUserTrophy <= rightTrophy)
		{
			CommonLog.Log($"{leftTrophy.ToString()}__{curUserTrophy.ToString()}__{rightTrophy.ToString()}");
			EnableCurTrophyIcon(curUserTrophy);
		}
		else
		{
			DisableCurTrophyIcon();
		}

		_txtTrophyToClaim.text = _thisViewReward.trophyPoint.ToString();

		// Each task is paired with a flag because a default UniTask is not a real load; only
		// flagged tasks are handed to a setter.
		UniTask<Sprite> bgLoadingProcess = default;
		bool isHaveBgLoading = false;
		UniTask<Sprite> iconLoadingProcess = default;
		bool isHaveIconLoading = false;
		bool setIconNativeSize = false;
		UniTask<Sprite> iconIconItemTypeLoadingProcess = default;
		bool isHaveIconItemTypeLoading = false;
		UniTask<string> localizeLoadingProcess = default;
		bool isHaveLocalizeLoading = false;

		if (_thisViewReward.GetMilestone() == 1)
		{
			EnableRankInfo();
			var curRank = _thisViewReward.GetArenaType();
			_txtRank.text = _thisViewReward.GetFullName(TROPHY_RANK_COLOR);
			// The rank sprite is loaded in the background and applied only if this setup is still
			// current.
			SetRankImage(loadingId, assetCache, curRank).Forget();
		}
		else
		{
			DisableRankInfo();
		}

		// A count of 1 shows no number; only larger amounts show the label.
		if (_thisViewReward.amount > 1)
		{
			_canvasGroupRewardAmount.alpha = 1f;
			_txtRewardAmount.text = _thisViewReward.amount.ToString();
		}
		else
		{
			_canvasGroupRewardAmount.alpha = 0f;
		}

		// All four possible icon targets are hidden first; only the one picked as _imgIconToSet is
		// re-enabled once its sprite arrives, so a reused row never keeps a previous reward's
		// icon.
		ImageUtils.SetDisable(_imgMinionReward);
		ImageUtils.SetDisable(_imgRewardAtStaticCenterBig);
		ImageUtils.SetDisable(_imgRewardAtStaticCenterMid);
		ImageUtils.SetDisable(_imgRewardAtNativeCenter);

		// The item-type badge stays hidden unless a cosmetic type sprite loads for this setup.
		_canvasGroupItemTypeIcon.alpha = 0f;

		switch(_thisViewReward.systemRewardType)
		{
			// Minion rewards: background keyed by item id, name from the skin config, and the full
			// avatar shown in the minion image.
			case InventoryItemType.MINION_ITEM:
				AssetReferenceSprite heroBGKey = _rankingRewardHeroBGConfig.GetHeroBGKey(_thisViewReward.itemId);
				if (heroBGKey != null)
				{
					bgLoadingProcess = assetCache.GetAssetAsync<Sprite>(heroBGKey);
					isHaveBgLoading = true;
				}

				var skinInforResult = _skinConfig.GetSkinInfo(_thisViewReward.itemId);
				_txtRewardName.text = skinInforResult.SkinName;

				if (string.IsNullOrEmpty(skinInforResult.minionFullAvatarSprKey) == false)
				{
					iconLoadingProcess = assetCache.GetAssetAsync<Sprite>(skinInforResult.minionFullAvatarSprKey);
					isHaveIconLoading = true;

					_imgIconToSet = _imgMinionReward;
				}

				break;
			case InventoryItemType.CURRENCY:
				AssetReferenceSprite currencyBGKey = _rankingRewardCurrencyBGConfig.GetCurrencyBGKey((CurrencyType)_thisViewReward.itemId);
				if (currencyBGKey != null)
				{
					bgLoadingProcess = assetCache.GetAssetAsync<Sprite>(currencyBGKey);
					isHaveBgLoading = true;
				}

				AssetReferenceSprite currencyIconSpr = _currencyIconSprConfig.GetCurrencyIconKey((CurrencyType)_thisViewReward.itemId);
				if (currencyIconSpr != null)
				{
					iconLoadingProcess = assetCache.GetAssetAsync<Sprite>(currencyIconSpr);
					isHaveIconLoading = true;
					_imgIconToSet = _imgRewardAtStaticCenterMid;
				}

				// Placeholder name, replaced by the localized currency name when that load
				// finishes.
				_txtRewardName.text = CURRENCY;

				isHaveLocalizeLoading = true;
				localizeLoadingProcess = CurrencyUtils.GetCurrencyNameLocalize(_thisViewReward.itemId);
				break;
			case InventoryItemType.COSMETIC_ADD_IN:
				// Cosmetic rewards use two separate config lookups: the first only feeds the type
				// badge, the second supplies the big icon and the name.
				AssetReferenceSprite cosmeticAddInBGKey = _rankingRewardCosmeticBGConfig.GetCosmeticAddInBGKey(_thisViewReward.itemId);
				if (cosmeticAddInBGKey != null)
				{
					bgLoadingProcess = assetCache.GetAssetAsync<Sprite>(cosmeticAddInBGKey);
					isHaveBgLoading = true;
				}

				if (_cosmeticAddInConfig.TryGetCosmeticConfig(_thisViewReward.itemId, out CosmeticConfig cosmeticConfig))
				{
					AssetReference cosmeticTypeSpr = _cosmeticTypeImgConfig.GetSpite(cosmeticConfig.CosmeticType);

					if (cosmeticTypeSpr != null)
					{
						iconIconItemTypeLoadingProcess = assetCache.GetAssetAsync<Sprite>(cosmeticTypeSpr);
						isHaveIconItemTypeLoading = true;
					}
				}
				_txtRewardName.text = COSMETIC_NAME;

				// The returned bool is ignored; whether the entry was found is judged by IsEmpty()
				// on the out value.
				_cosmeticAddInConfigAsset.TryGetCosmeticConfig(_thisViewReward.itemId, out CosmeticConfig cosmeticAddInConfig);
				if (!cosmeticAddInConfig.IsEmpty())
				{
					iconLoadingProcess = assetCache.GetAssetAsync<Sprite>(cosmeticAddInConfig.unitySideConfig.SprIcon);
					isHaveIconLoading = true;
					_imgIconToSet = _imgRewardAtStaticCenterBig;

					// Keeps COSMETIC_NAME when the config has no name.
					if (!string.IsNullOrEmpty(cosmeticAddInConfig.CosmeticName))
					{
						_txtRewardName.text = cosmeticAddInConfig.CosmeticName;
					}
				}
				break;
			case InventoryItemType.BOX:
				// Boxes use one fixed background and icon regardless of item id; the icon is shown
				// at its sprite's native size.
				AssetReferenceSprite boxBGKey = _rankingRewardBoxBGConfig.GetBoxBGKey();
				if (boxBGKey != null)
				{
					bgLoadingProcess = assetCache.GetAssetAsync<Sprite>(boxBGKey);
					isHaveBgLoading = true;
				}

				AssetReferenceSprite boxIconKey = _boxSprIconConfig.GetBoxIconKey();
				if (boxIconKey != null)
				{
					iconLoadingProcess = assetCache.GetAssetAsync<Sprite>(boxIconKey);
					isHaveIconLoading = true;
					_imgIconToSet = _imgRewardAtNativeCenter;

					setIconNativeSize = true;
				}

				_txtRewardName.text = BOX_NAME;
				break;
		}

		// All setters are started after the switch with the same loadingId, so a newer SetupUI
		// call invalidates every one of them at once.
		if (isHaveBgLoading == true)
		{
			SetBGRewardImage(loadingId, bgLoadingProcess).Forget();
		}

		if (isHaveIconItemTypeLoading == true)
		{
			SetIconItemTypeRewardImage(loadingId, iconIconItemTypeLoadingProcess).Forget();
		}

		if (isHaveIconLoading == true)
		{
			SetIconRewardImage(loadingId, iconLoadingProcess, setIconNativeSize).Forget();
		}

		if (isHaveLocalizeLoading == true)
		{
			SetRewardName(loadingId, localizeLoadingProcess).Forget();
		}

		// With no reward amount, the whole reward group is hidden and no claim state is set,
		// though the asset loads above still run.
		if (_thisViewReward.amount <= 0)
		{
			CommonLog.Log($"SetupUI disable: {_thisViewReward.trophyPoint.ToString()}__{_thisViewReward.amount.ToString()}");
			CanvasGroupUtils.Disable(_canvasGroupReward);
			return;
		}
		CanvasGroupUtils.Enable(_canvasGroupReward);

		// State order: below the milestone's trophies it cannot be claimed; otherwise it is
		// claimable until the user data lists its id as claimed.
		if (curUserTrophy < _thisViewReward.trophyPoint)
		{
			SetRewardState(RewardClaimedState.CANT_CLAIM);
			return;
		}

		if (!_userRankingRewardDataAsset.IsClaimedReward(_thisViewReward.id))
		{
			SetRewardState(RewardClaimedState.CAN_CLAIM);
			return;
		}

		SetRewardState(RewardClaimedState.CLAIMED);
	}

	/// <summary>
	/// Sets button interactivity and the two overlays. Only CLAIMED puts _disableMat on the listed
	/// images; the other states set their material back to null, the default UI material.
	/// </summary>
	private void SetRewardState(RewardClaimedState rewardClaimedState)
	{
		Material disabledMat = null;
		switch (rewardClaimedState)
		{
			case RewardClaimedState.CANT_CLAIM:
				_btnClaimReward.interactable = false;
				_canvasGroupCanClaimReward.alpha = 0f;
				_canvasGroupClaimedReward.alpha = 0f;
				disabledMat = null;
				break;

			case RewardClaimedState.CAN_CLAIM:
				_btnClaimReward.interactable = true;
				_canvasGroupCanClaimReward.alpha = 1f;
				_canvasGroupClaimedReward.alpha = 0f;
				disabledMat = null;
				break;

			case RewardClaimedState.CLAIMED:
				_btnClaimReward.interactable = false;
				_canvasGroupCanClaimReward.alpha = 0f;
				_canvasGroupClaimedReward.alpha = 1f;
				disabledMat = _disableMat;
				break;
		}

		for (int i = 0; i < _imgsToDisabledWhenClaimedArr.Length; i++)
		{
			_imgsToDisabledWhenClaimedArr[i].material = disabledMat;
		}
	}
	private async UniTask SetRankImage(int loadingId, AddressableResourceCache assetCache, ArenaType arenaType)
	{
		Sprite curRankSpr = await assetCache.GetAssetAsync<Sprite>(_trophySpriteConfig.GetSpriteByRank(arenaType));
		if (loadingId == _curLoadingId)
		{
			_imgRank.sprite = curRankSpr;
		}
	}

	private async UniTask SetBGRewardImage(int loadingId, UniTask<Sprite> bgLoadingProcess)
	{
		Sprite rewarBG = await bgLoadingProcess;
		if (loadingId == _curLoadingId)
		{
			_imgRewardBG.sprite = rewarBG;
			_imgRewardBG.SetNativeSize();
			// The highlight tracks the background's native height, e.g. a 200-unit-tall background
			// gives 200 + 76 = 276.
			_rectCanClaimReward.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _rectRewardBG.rect.height + _deltaSizeWithBG);
		}
	}
	private async UniTask SetIconItemTypeRewardImage(int loadingId, UniTask<Sprite> iconItemTypeLoadingProcess)
	{
		Sprite rewarIcon = await iconItemTypeLoadingProcess;
		if (loadingId == _curLoadingId)
		{
			_imgItemTypeIcon.sprite = rewarIcon;
			_canvasGroupItemTypeIcon.alpha = 1f;
		}
	}

	private async UniTask SetIconRewardImage(int loadingId, UniTask<Sprite> iconLoadingProcess, bool isSetNativeSize)
	{
		Sprite rewarIcon = await iconLoadingProcess;
		if (loadingId == _curLoadingId)
		{
			_imgIconToSet.sprite = rewarIcon;
			if (isSetNativeSize == true)
			{
				_imgIconToSet.SetNativeSize();
			}
			// The target image is shown only after its sprite is assigned, so it never appears
			// blank or with an old sprite.
			ImageUtils.SetEnable(_imgIconToSet);
		}
	}

	private async UniTask SetRewardName(int loadingId, UniTask<string> localizeLoadingProcess)
	{
		string currencyName = await localizeLoadingProcess;
		if (loadingId == _curLoadingId)
		{
			_txtRewardName.text = currencyName;
		}
	}

	/// <summary>
	/// A loading overlay covers the server call. On success the reward screen opens, the claim is
	/// recorded locally and the row switches to CLAIMED without a new SetupUI. On error a dialog
	/// appears whose button raises the data-sync event.
	/// </summary>
	private void OnClickClaim()
	{
		LoadingScene.Instance.TurnOnIsLoading();
		ThetaDataAPI.ClaimRankingReward(_thisViewReward.id,
			result => 
			{
				LoadingScene.Instance.TurnOffIsLoading();
				HandleReceiveRankingReward(result);
				// Recording the claim locally lets later SetupUI calls show CLAIMED through
				// IsClaimedReward.
				_userRankingRewardDataAsset.AddClaimedReward(_thisViewReward.id);
				SetRewardState(RewardClaimedState.CLAIMED);
			},
			async error =>
			{
				LoadingScene.Instance.TurnOffIsLoading();
				CommonLog.LogError("RankingRewardItemView OnClickClaim is error: " + ((WSErrorCode)error.Code).ToString());
				var windowOption = await UIUtils.ShowPopupDialog(200);
				var popup = (DialogPopup)await windowOption.WindowCreated.WaitAsync();
				popup.SetTitle("Error")
					.SetContent("There is something wrong at the moment, please try again later")
					.SetButtonEvent(_syncDataEvent.Raise);
			});
	}

	private async void HandleReceiveRankingReward(SystemRewardData systemRewardData)
	{
		// Pushes OpenRewardScreen onto "OpenBox_Container" and waits for it. Only then does it
		// pass the reward to the processor and to the screen, each in its own one-item list.
		var container = UnityScreenNavigator.Runtime.Core.Screen.ScreenContainer.Find("OpenBox_Container");
		var windowOption = new UnityScreenNavigator.Runtime.Core.Shared.WindowOption(
			nameof(OpenRewardScreen), 
			false, 
			0, 
			true);

		var screen = (OpenRewardScreen)await container.Push(windowOption);
		_systemRewardProcessor.HandleReceiveRewardList(new System.Collections.Generic.List<SystemRewardData>() { systemRewardData });
		screen.SetUp(new System.Collections.Generic.List<SystemRewardData>() { systemRewardData }).Forget();
	}

	private void EnableCurTrophyIcon(int curTrophy)
	{
		_canvasGroupCurTrophy.alpha = 1f;
		_txtCurTrophyCount.text = curTrophy.ToString();
		// The row holding the current-trophy marker is moved to the end, so it draws over its
		// siblings.
		transform.SetAsLastSibling();
	}

	private void DisableCurTrophyIcon()
	{
		_canvasGroupCurTrophy.alpha = 0f;
		// Rows without the marker move to the front, behind the marked row.
		transform.SetAsFirstSibling();
	}

	private void EnableRankInfo()
	{
		_canvasRank.alpha = 1f;
	}
	private void DisableRankInfo()
	{
		_canvasRank.alpha = 0f;
	}
}
