/*
 * Server-backed cache of the ranking milestone rewards. CallServerToLoadData sends the cached
 * model's version. A non-empty reply replaces the model and is saved locally, while an empty reply
 * keeps the cache, and both count as success. Errors are logged and reported as failures with
 * their code. The accessors read whatever model is current.
 */
using UnityEngine;
using Quarito;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "RankingRewardDataAsset", menuName = "Data/RankingRewardDataAsset")]
public class RankingRewardDataAsset : CachedServerData<RankingRewardConfigsResponseModel>
{
    /// <summary>
    /// Left empty, so nothing extra happens once the retries run out.
    /// </summary>
    public override void ProccessWhenOutOfRetry()
    {
    }


    protected override void CallServerToLoadData()
    {
        ThetaDataAPI.GetRankingRewardConfig(new RankingRewardConfigRequestModel()
        {
            version = dataModel.version
        }, result =>
        {
            // An empty result leaves the stored model as it was but still reports a successful
            // load.
            if (!result.IsEmpty())
            {
                dataModel = result;
                SaveDataLocal();
            }

            OnLoadServerDataSuccess();
        }, error =>
        {
            CommonLog.LogError(
                $"RankingRewardDataAsset {nameof(CallServerToLoadData)} is error: {(WSErrorCode)error.Code}");
            OnLoadServerDataFail((WSErrorCode)error.Code);
        });
    }

    /// <summary>
    /// The list adapter uses this as its item count and as the last valid index plus one.
    /// </summary>
    public int RewardCount => dataModel.rewardArr.Length;

    public ArenaMileStoneReward GetMilestoneRewardByIndex(int index)
    {
        return dataModel.GetMilestoneRewardByIndex(index);
    }

    /// <summary>
    /// Returns the model's milestone index. If the lookup throws, it logs the trophy value and
    /// returns -1 with a default rewardInfo, so callers must handle -1.
    /// </summary>
    public int GetLatestPassedMileStoneByTrophy(int trophy, out ArenaMileStoneReward rewardInfo)
    {
        try
        {
            return dataModel.GetLatestPassedMileStoneByTrophy(trophy, out rewardInfo);
        }
        catch
        {
            CommonLog.LogError($"GetLatestPassedMileStoneByTrophy is error: {trophy}");
            rewardInfo = default;
            return -1;
        }
    }
}
