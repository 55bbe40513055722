/*
 * Shows a trophy count as progress within the rank band, which runs from the last milestone
 * reached to the next one, along with the rank's name and icon. SetData stores a count and delta
 * and shows the starting state; DoAnimationProcess later animates that stored delta. The animation
 * moves one band at a time: each band's completion callback calls DoAnimationProgress again from
 * the band edge with the remaining delta. This repeats until the final count lands in the current
 * band or in the top rank. Bar values count trophies from the band's starting milestone.
 */
using System;
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
using Quarito.ThetaDataAPI;

public class TrophyBarProgress : MonoBehaviour
{
    [SerializeField]
    private TrophySpriteConfig   _trophySpriteConfig;
    [SerializeField]
    private RankingRewardDataAsset _rankingRewardDataAsset;

    [Header("UI")]
    [SerializeField]
    private TextMeshProUGUI txtRankName;
    [SerializeField]
    private Image imgRank;
    [SerializeField]
    private ProgressBarAnimation _progressBarAnimation;

    private AsyncOperationHandle<Sprite> _imgRankLoadHandler;
    
    private int _currentTrophy;
    private int _currentDeltaTrophy;

    [Header("Test Section")]
    public int testStartTrophy = 0;
    public int testDeltaTrophy = 0;
    public void SetData(int currentTrophy, int deltaTrophy)
    {
        _currentTrophy = currentTrophy;
        _currentDeltaTrophy = deltaTrophy;
        
        SetUIForRank(currentTrophy);

        var lastPassedArenaIndex = _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(currentTrophy, out var lastPassedArena);
        var nextArenaMileStoneReward = _rankingRewardDataAsset.GetMilestoneRewardByIndex(lastPassedArenaIndex + 1);
        // The last milestone's index (RewardCount - 1) means the top rank, with no next band to fill.
        if (lastPassedArenaIndex == _rankingRewardDataAsset.RewardCount - 1)
        {
            ShowMaxRank(currentTrophy);
            return;
        }
        
        // With milestones at 0, 100 and 250, 130 trophies passes index 1, so the bar shows 30 of
        // 150.
        _progressBarAnimation.SetValueProgressBar(currentTrophy - lastPassedArena.trophyPoint, nextArenaMileStoneReward.trophyPoint - lastPassedArena.trophyPoint);
    }

    public void DoAnimationProcess()
    {
        DoAnimationProgress(_currentTrophy, _currentDeltaTrophy);
    }

    public void DoAnimationProgress(int currentTrophy, int deltaTrophy)
    {
        var index = _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(currentTrophy, out var lastArenaInfo); // Last milestone reward
        
        SetUIForRank(currentTrophy);
        
        var indexAfterUpdateTrophy = _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(currentTrophy + deltaTrophy, out var nextArenaInfo);
        // Staying in the top band: there is no next band to fill.
        if (index == _rankingRewardDataAsset.RewardCount - 1 && indexAfterUpdateTrophy == index)
        {
            ShowMaxRank(currentTrophy + deltaTrophy);
            return;
        }

        if (indexAfterUpdateTrophy > index) // The new Arena is passed
        {
            // One band at a time: the next milestone, even when the gain passes several.
            nextArenaInfo = _rankingRewardDataAsset.GetMilestoneRewardByIndex(index + 1);
            // With milestones at 0, 100 and 250, starting from 80 with +200: this band plays 20 to
            // 100 of 100. The callback continues from 100 with +180 and plays 0 to 150 of 150,
            // then from 250 with +30, which is the top band and ends in ShowMaxRank(280).
            _progressBarAnimation.Play(currentTrophy - lastArenaInfo.trophyPoint,
                nextArenaInfo.trophyPoint - lastArenaInfo.trophyPoint,
                nextArenaInfo.trophyPoint - lastArenaInfo.trophyPoint,
                () =>
                {
                    DoAnimationProgress(
                        nextArenaInfo.trophyPoint,
                        currentTrophy + deltaTrophy - nextArenaInfo.trophyPoint);
                });
        }
        else if (indexAfterUpdateTrophy < index) // The arena is lost
        {
            // The bar drains to the band start, then continues from one trophy below it, inside
            // the lower band. The third value is the gap from this band's start down to the
            // milestone of the final count. For example, with milestones at 0, 100 and 250,
            // starting from 120 with -50, this plays 20 to 0 with 100, then continues from 99 with
            // -29 and finishes as 99 to 70 of 100.
            _progressBarAnimation.Play(
                currentTrophy - lastArenaInfo.trophyPoint,
                0,
                lastArenaInfo.trophyPoint - nextArenaInfo.trophyPoint,
                () =>
                {
                    DoAnimationProgress(lastArenaInfo.trophyPoint - 1,
                        currentTrophy + deltaTrophy - (lastArenaInfo.trophyPoint - 1));
                });
        }
        else // The arena has been fill
        {
            // In this branch nextArenaInfo is this band's own start, so the band end is read from
            // the next index instead. The empty callback ends the chain.
            var currentArenaInfo = _rankingRewardDataAsset.GetMilestoneRewardByIndex(index + 1); // Current milestone reward
            
            _progressBarAnimation.Play(
                currentTrophy - lastArenaInfo.trophyPoint,
                currentTrophy + deltaTrophy - lastArenaInfo.trophyPoint,
                currentArenaInfo.trophyPoint - lastArenaInfo.trophyPoint,
                () => { });
        }
        
    }

    /// <summary>
    /// The top rank has no band above it: the bar shows full, at the trophy count.
    /// </summary>
    private void ShowMaxRank(int trophy)
    {
        _progressBarAnimation.SetValueProgressBar(trophy, trophy);
    }

    /// <summary>
    /// Editor context-menu entry that runs the animation with the inspector test values.
    /// </summary>
    [ContextMenu("Test")]
    public void Test()
    {
        DoAnimationProgress(testStartTrophy, testDeltaTrophy);
    }

    /// <summary>
    /// The method is async void: the rank text is set at once, and callers continue before the
    /// sprite arrives.
    /// </summary>
    private async void SetUIForRank(int trophy)
    {
        _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(trophy, out var rankInfo);
        txtRankName.text = rankInfo.GetFullName("#FFD15F");
            
        AssetReferenceT<Sprite> imgAssetRef = _trophySpriteConfig.GetSpriteByRank(rankInfo.GetArenaType());
            
        // Unload asset Trước đó
        if (_imgRankLoadHandler.IsValid())
        {
            Addressables.Release(_imgRankLoadHandler);    
        }

        // The handle is kept so the next call and OnDestroy can release it.
        _imgRankLoadHandler = Addressables.LoadAsset<Sprite>(imgAssetRef);
        imgRank.sprite = await _imgRankLoadHandler;
    }

    private void OnDestroy()
    {
        if (_imgRankLoadHandler.IsValid())
        {
            Addressables.Release(_imgRankLoadHandler);    
        }
    }
}
