/*
 * Recycling scroll list of ranking milestone rewards built on OSA. Start sizes the list from the
 * reward count and jumps to the milestone for the user's current trophies. Each scroll change
 * checks whether that milestone lies before or after the visible range and shows the left or right
 * shortcut button to match. Both buttons scroll smoothly back to it. OSA creates a views holder
 * per index and rebinds recycled ones in UpdateViewsHolder, which hands every item one shared
 * addressable cache.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using UnityEngine;
using UnityEngine.UI;
using Quarito.ThetaDataAPI;

public class RankingRewardItemListAdapter : OSA<BaseParamsWithPrefab, RankingRewardItemViewHolder>
{
    [Header("Data")] [Space(16f)] [SerializeField]
    private RankingRewardDataAsset _rankingRewardDataAsset;

    [SerializeField] private UserRankingRewardDataAsset _userRankingRewardDataAsset;

    [Header("UI Setup")] [Space(16f)] [SerializeField]
    private Image _imgFillBG;

    [Header("Scroll Config")] [Space(16f)] [SerializeField]
    private bool _keepVelocityOnCountChange = true;

    [Header("Scroll to current trophy button")] [Space(16f)] [SerializeField]
    private Button _btnScrollToCurrentTrophyLeft;

    [SerializeField] private Button _btnScrollToCurrentTrophyRight;

    [SerializeField] private CanvasGroup _canvasGroupBtnScrollToCurrentTrophyLeft;
    [SerializeField] private CanvasGroup _canvasGroupBtnScrollToCurrentTrophyRight;

    [SerializeField] private bool _freezeEndEdge;

    /// <summary>
    /// One cache is created per adapter and passed to every item view on each bind.
    /// </summary>
    private AddressableResourceCache assetCache = new AddressableResourceCache(defaultCount: 10, bundleMaxCount: 30);

    protected override void Start()
    {
        base.Start();

        // Both buttons run the same smooth scroll; the direction comes from the target index, not
        // from which button was pressed.
        _btnScrollToCurrentTrophyLeft.onClick.AddListener(() => { ScrollToCurrentTrophy(true); });

        _btnScrollToCurrentTrophyRight.onClick.AddListener(() => { ScrollToCurrentTrophy(true); });

        ScrollPositionChanged += UpdateScrollToCurrentTrophyButton;

        ResetItems(_rankingRewardDataAsset.RewardCount, _freezeEndEdge, _keepVelocityOnCountChange);

        // The first jump is not smooth, so the list opens already positioned at the user's
        // milestone.
        ScrollToCurrentTrophy(false);
    }

    private void UpdateScrollToCurrentTrophyButton(double position)
    {
        // Reads the first and last visible item indices, so at least one item must be visible when
        // the scroll event fires.
        var firstVisibleIndex = _VisibleItems[0].ItemIndex;
        var lastVisibleIndex = _VisibleItems[_VisibleItems.Count - 1].ItemIndex;


        ArenaMileStoneReward firstReward = _rankingRewardDataAsset.GetMilestoneRewardByIndex(firstVisibleIndex);
        ArenaMileStoneReward lastReward = _rankingRewardDataAsset.GetMilestoneRewardByIndex(lastVisibleIndex);

        // The left button shows when the user's trophies are below the first visible threshold and
        // the list is not at its start. For example, if items 5 to 9 are visible, item 5 needs 500
        // and the user has 300, the left button shows.
        if (firstVisibleIndex != 0 && _userRankingRewardDataAsset.CurUserTrophy < firstReward.trophyPoint)
        {
            CanvasGroupUtils.Enable(_canvasGroupBtnScrollToCurrentTrophyLeft);
            CanvasGroupUtils.Disable(_canvasGroupBtnScrollToCurrentTrophyRight);
        }
        else if (lastVisibleIndex != _rankingRewardDataAsset.RewardCount - 1 &&
                 lastReward.trophyPoint < _userRankingRewardDataAsset.CurUserTrophy)
        {
            CanvasGroupUtils.Disable(_canvasGroupBtnScrollToCurrentTrophyLeft);
            CanvasGroupUtils.Enable(_canvasGroupBtnScrollToCurrentTrophyRight);
        }
        else
        {
            CanvasGroupUtils.Disable(_canvasGroupBtnScrollToCurrentTrophyLeft);
            CanvasGroupUtils.Disable(_canvasGroupBtnScrollToCurrentTrophyRight);
        }
    }

    private void ScrollToCurrentTrophy(bool isSmoothScrollTo)
    {
        // This may be -1 when the milestone lookup failed.
        int latestPassedMileStoneIndex =
            _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(_userRankingRewardDataAsset.CurUserTrophy,
                out _);
        try
        {
            // The middle visible item stands for where the scroll starts and is used to size the
            // duration.
            int middleIndex = _VisibleItems[_VisibleItems.Count / 2].ItemIndex;

            var durationMin = 0.1f;

            // The duration grows with the natural log of the distance. A middle item of 10 and a
            // target of 30 gives ln(20)/5 ≈ 0.6, for about 0.7 s in total. A distance of 0 or 1
            // gives ln(1) = 0, leaving the 0.1 s minimum.
            float durationOffset =
                Mathf.Log(Mathf.Max(Mathf.Abs(middleIndex - latestPassedMileStoneIndex), 1)) / 5;


            if (isSmoothScrollTo)
            {
                SmoothScrollTo(latestPassedMileStoneIndex, durationMin + durationOffset, 0.4f);
            }
            else
            {
                // Both branches pass the same 0.4 argument, so the target ends at the same place
                // whether or not the scroll is animated.
                ScrollTo(latestPassedMileStoneIndex, 0.4f);
            }
        }
        catch (System.Exception e)
        {
            CommonLog.LogError(
                $"RankingRewardItemListAdapter OnClickScrollToCurrentTrophy is error: {e.GetBaseException()}\n{e.StackTrace}");
        }
    }

    //--------------------------------------------------------
    // Osa base override
    //--------------------------------------------------------
    protected override RankingRewardItemViewHolder CreateViewsHolder(int itemIndex)
    {
        var viewHolder = new RankingRewardItemViewHolder();
        // Each holder is built from the params prefab, placed under the content transform and
        // given its item index.
        viewHolder.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
        return viewHolder;
    }

    protected override void
        UpdateViewsHolder(RankingRewardItemViewHolder newOrRecycled)
    {
        int itemIndex = newOrRecycled.ItemIndex;
        // Binding the first item fills the background and binding the last empties it. Other
        // indices leave it unchanged, so the fill reflects whichever end was bound most recently.
        if (itemIndex == 0)
        {
            _imgFillBG.fillAmount = 1;
        }
        else if (itemIndex == _rankingRewardDataAsset.RewardCount - 1)
        {
            _imgFillBG.fillAmount = 0;
        }

        newOrRecycled.SetupUIView(assetCache, itemIndex);
    }
}
