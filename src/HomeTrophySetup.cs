/*
 * Fills the home trophy widget each time it is enabled: progress toward the next ranking
 * milestone, the trophy count over that milestone's points, the rank name and the rank icon.
 * Whether any milestone reward is still unclaimed decides which of two canvas groups is visible
 * and the colours of the rank name. The icon is loaded through an addressable cache that is
 * released when the object is destroyed.
 */
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Quarito.ThetaDataAPI;

public class HomeTrophySetup : MonoBehaviour
{
    [Header("Data")]
    [Space(16)]
    [SerializeField] private UserRankingRewardDataAsset _userRankingRewardDataAsset;
    [SerializeField] private RankingRewardDataAsset _rankingRewardDataAsset;
    [SerializeField] private TrophySpriteConfig _trophySpriteConfig;
    
    [Header("UI Setup")]
    [Space(16)]
    [SerializeField] private GameObject _objProgressParent;
    [SerializeField] private Slider _sliderProgress;
    [SerializeField] private Image _imgReward;
    [SerializeField] private TextMeshProUGUI _txtTrophyAmount;
    [SerializeField] private TextMeshProUGUI _txtRankName;
    [SerializeField] private Image _imgRank;
    
    [Space(8)]
    [SerializeField] private CanvasGroup _canvasGroupCanClaimReward;
    [SerializeField] private CanvasGroup _canvasGroupCanNotClaimReward;
    
    private const string TROPHY_AMOUNT_STR = "{0}/{1}";
    private const string TROPHY_RANK_COLOR_CLAIM_ALL_REWARD = "#FFD15F";
    private const string TROPHY_RANK_COLOR_HAVE_UNCLAIM_REWARD = "black";
    AddressableResourceCache assetsCache = new AddressableResourceCache(2, 4);
    
    private void OnEnable()
    {
        var curTrophy = _userRankingRewardDataAsset.CurUserTrophy;
        // Returns the index of the last milestone reached and outputs its reward; the next index
        // gives the target shown on the bar.
        int curMilestoneIndex = _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(curTrophy, out var milestoneReward);
        var nextMilestoneReward = _rankingRewardDataAsset.GetMilestoneRewardByIndex(curMilestoneIndex + 1);
        
        // InverseLerp maps the trophy count into 0 to 1 between the two milestones and clamps it.
        // With milestones at 100 and 200 and 150 trophies, the bar sits at 0.5.
        _sliderProgress.value = Mathf.InverseLerp(milestoneReward.trophyPoint, nextMilestoneReward.trophyPoint, curTrophy);
        _txtTrophyAmount.text = string.Format(TROPHY_AMOUNT_STR, curTrophy, nextMilestoneReward.trophyPoint);
        
        // At the SUPER_CHAMPION arena the progress bar is hidden.
        if (milestoneReward.GetArenaType() == ArenaType.SUPER_CHAMPION)
        {
            _objProgressParent.SetActive(false);
        }

        // With an unclaimed reward, the claim group shows and the rank name is black; otherwise
        // the other group shows and the name uses #FFD15F.
        if (_userRankingRewardDataAsset.TryGetLatestUnclaimedMileStone(out _))
        {
            _txtRankName.color = Color.black;
            _canvasGroupCanClaimReward.alpha = 1;
            _canvasGroupCanNotClaimReward.alpha = 0;
            _txtRankName.text = milestoneReward.GetFullName(TROPHY_RANK_COLOR_HAVE_UNCLAIM_REWARD);
        }
        else
        {
            _txtRankName.color = Color.white;
            _canvasGroupCanClaimReward.alpha = 0;
            _canvasGroupCanNotClaimReward.alpha = 1;
            _txtRankName.text = milestoneReward.GetFullName(TROPHY_RANK_COLOR_CLAIM_ALL_REWARD);
        }
        SetRankImage(milestoneReward.GetArenaType());
    }

    /// <summary>
    /// Because this is async void, the sprite is set whenever the load finishes, and a later enable
    /// can start another load.
    /// </summary>
    private async void SetRankImage(ArenaType arenaType)
    {
        _imgRank.sprite = await assetsCache.GetAssetAsync<Sprite>(_trophySpriteConfig.GetSpriteByRank(arenaType));
    }
    
    private void OnDestroy()
    {
        assetsCache.UnloadAsyncAllAddressable().Forget();
    }
}
