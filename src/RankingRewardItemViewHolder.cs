/*
 * OSA views holder for one ranking reward row. CollectViews caches the RankingRewardItemView on
 * the root, and SetupUIView forwards the shared asset cache and item index to that view for
 * binding.
 */
using Com.TheFallenGames.OSA.Core;
using UnityEngine;


public class RankingRewardItemViewHolder : BaseItemViewsHolder
{
    public RankingRewardItemView realRankingRewardView;

    public override void CollectViews()
    {
        base.CollectViews();
        // Cached once here, so later binds of a recycled holder reuse this reference.
        realRankingRewardView = root.GetComponent<RankingRewardItemView>();
    }

    public void SetupUIView(AddressableResourceCache assetCache, int itemIndex)
    {
        realRankingRewardView.SetupUI(assetCache, itemIndex);
    }
}
