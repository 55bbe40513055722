/*
 * Fills one leaderboard row with a rank badge, name, avatar, frame and score, and tints its
 * backgrounds to mark the local player's row. SetupView fills the row from a data model, and
 * SetDefaultUI shows placeholder dashes with a given name and pictures. Avatar and frame sprites
 * load asynchronously. Each fill takes a fresh id from a static counter shared by all rows, and
 * any load whose id no longer matches the row's current id is dropped, so a recycled row never
 * shows the picture from an older request.
 */
using System;
using GameFeatures.UserProfile;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Quarito;
using Quarito.ThetaLeaderboardAPI;

public class CommonLeaderboardItemView : MonoBehaviour, ILeaderboardItemViewable
{
	/// <summary>
	/// This counter is shared by every instance of this view and advances only through
	/// InitLoadingId.
	/// </summary>
	private static int ID_Loading_Initiator = 0;
	private const string EMPTY_DEFAULT_VALUE = "-";
	
	[Header("Obj rank")]
	[SerializeField] private CanvasGroup _canvasGroupTopRank;
	[SerializeField] private TextMeshProUGUI _txtTopRank;
	[SerializeField] private Image _imgStickerTopRank;
	[SerializeField][Space(8)] private CanvasGroup _canvasGroupNormalRank;
	[SerializeField] private TextMeshProUGUI _txtNormalRank;


	[Header("UserInfo")]
	[SerializeField][Space(16)] private TextMeshProUGUI _userName;
	[SerializeField] private Image _imgAvatar;
	[SerializeField] private Image _imgFrame;
	
	[Header("Score Value")]
	[SerializeField][Space(16)] private TextMeshProUGUI _txtScoreValue;
	
	[Header("Mine Setup")]
	[SerializeField][Space(16)] private LeaderboardConfig _leaderboardConfig;
	[SerializeField] private Image _imgBGNormalRank;
	[SerializeField] private Image _imgBGItem;
	[SerializeField] private Image _imgBGScoreValue;
	
	//using this for preventing multiple threading here, too simple for addressable implementation
	protected int curIdLoading = 0;
	/// <summary>
	/// Returns the next id, wrapping within 0..999999, so after 999999 the next id is 0. An id only
	/// has to differ from the row's previous request, so the wrap is harmless.
	/// </summary>
	protected static int InitLoadingId()
	{
		ID_Loading_Initiator = (ID_Loading_Initiator + 1) % 1000000;
		return ID_Loading_Initiator;
	}
	
	/// <summary>
	/// Rank and score show a dash, while the name and pictures come from the caller. Canvas groups
	/// and background colours are left as they were.
	/// </summary>
	public void SetDefaultUI(string userName, int avatarId, int frameId)
	{
		curIdLoading = InitLoadingId();
		
		_txtTopRank.text = EMPTY_DEFAULT_VALUE;
		_txtNormalRank.text = EMPTY_DEFAULT_VALUE;
		_txtScoreValue.text = EMPTY_DEFAULT_VALUE;
		
		_userName.text = userName;
		SetupAvatar(avatarId, curIdLoading);
		SetupFrame(frameId, curIdLoading);
	}

	


	public void SetupView(LBDataModel data, bool isMine)
	{
		curIdLoading = InitLoadingId();
		if(isMine)
			SetMineItem();
		else
			SetOtherItem();
			
		// Ranks 1 to 3 use the top-rank badge with a sticker colour per rank. Any other value,
		// including 0 or a negative one, goes to the plain rank group, so rank 57 shows "57".
		if (data.rank >= 1 && data.rank <= 3)
		{
			CanvasGroupUtils.Enable(_canvasGroupTopRank);
			CanvasGroupUtils.Disable(_canvasGroupNormalRank);
			_txtTopRank.text = data.rank.ToString();
			_imgStickerTopRank.color = _leaderboardConfig.GetClrStickerTopRank(data.rank);
		}
		else
		{
			CanvasGroupUtils.Disable(_canvasGroupTopRank);
			CanvasGroupUtils.Enable(_canvasGroupNormalRank);
			_txtNormalRank.text = data.rank.ToString();

		}
		
		_userName.text = data.profileInfo.username;
		SetupAvatar(data.profileInfo.avatarId, curIdLoading);
		SetupFrame(data.profileInfo.frameId, curIdLoading);
		
		_txtScoreValue.text = Utils.FormatIntegerWithThousandComma(data.score);
	}

	private void SetMineItem()
	{
		//rankBgGroup
		_imgBGNormalRank.color = _leaderboardConfig.mineRankBGColor;
		// itemBg
		_imgBGItem.color = _leaderboardConfig.mineItemBGColor;
		//scoreValueItem
		_imgBGScoreValue.color = _leaderboardConfig.mineScoreValueBGColor;
	}

	private void SetOtherItem()
	{
		//rankBgGroup
		_imgBGNormalRank.color = _leaderboardConfig.normalRankBGColor;
		// itemBg
		_imgBGItem.color = _leaderboardConfig.normalItemBGColor;
		//scoreValueItem
		_imgBGScoreValue.color = _leaderboardConfig.normalScoreValueBGColor;
	}
	
	/// <summary>
	/// Hides the image before awaiting, so the previous occupant's picture is not shown while
	/// loading. A null sprite leaves the image hidden.
	/// </summary>
	private async void SetupAvatar(int avatarId, int loadingId)
	{
		_imgAvatar.enabled = false;
		var sprite = await AvatarLoadHelper.GetAvatarSprite(avatarId);
		// A later SetupView or SetDefaultUI changed curIdLoading during the await, so this sprite
		// belongs to data the row no longer shows.
		if(curIdLoading != loadingId)
			return;
			
		if (sprite != null)
		{
			_imgAvatar.sprite = sprite;
			_imgAvatar.enabled = true;
		}
	}
 
	private async void SetupFrame(int frameId, int loadingId)
	{
		// Uses the same hide-load-check sequence as SetupAvatar, applied to the frame image.
		_imgFrame.enabled = false;
		var sprite = await AvatarLoadHelper.GetAvatarFrameSprite(frameId);
		if(curIdLoading != loadingId)
			return;
		if (sprite != null)
		{
			_imgFrame.sprite = sprite;
			_imgFrame.enabled = true;
		}
	}
}
