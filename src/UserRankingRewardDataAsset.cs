/*
 * Holds the user's ranking-reward data, loaded from the server through ThetaDataAPI and passed to
 * the base class's success or failure handlers. It exposes the current trophy count and claimed
 * reward ids. It also finds milestones by combining that data with the reward table in
 * RankingRewardDataAsset.
 */
using UnityEngine;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "UserRankingRewardDataAsset", menuName = "Data/UserRankingRewardDataAsset")]
public class UserRankingRewardDataAsset : ServerData<UserRankingRewardDataModel>
{
	[SerializeField] RankingRewardDataAsset _rankingRewardDataAsset;
	public override void ProccessWhenOutOfRetry()
	{
	}

	protected override void CallServerToLoadData()
	{
		ThetaDataAPI.GetUserRankingRewardData(
			result =>
			{
				OnLoadServerDataSuccess(result);
			},
			error =>
			{
				CommonLog.LogError("UserRankingRewardDataAsset CallServerToLoadData is error: " + ((WSErrorCode)error.Code).ToString());
				OnLoadServerDataFail((WSErrorCode)error.Code);
			});
	}

	public int CurUserTrophy => dataModel.curUserTrophy;

	public bool IsClaimedReward(int rewardId)
	{
		return dataModel.IsClaimedReward(rewardId);
	}

	public void AddClaimedReward(int rewardId)
	{
		dataModel.AddClaimedReward(rewardId);
	}

	/// <summary>
	/// Returns one more than the number claimed, e.g. 3 claimed gives 4.
	/// </summary>
	public int ClaimedRewardCount() => dataModel.ClaimedRewardCount() + 1;

	/// <summary>
	/// Changes only the local model; no server call is made.
	/// </summary>
	public void ChangeTrophy(int amount)
	{
		dataModel.curUserTrophy += amount;
	}

	/// <summary>
	/// Walks back from the latest passed milestone index to index 1 and returns the first reward
	/// whose id is not claimed. Index 0 is never returned.
	/// </summary>
	public bool TryGetLatestUnclaimedMileStone(out ArenaMileStoneReward arenaMileStoneReward)
	{
		int indexToStartFindingUnclaimedReward = _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(CurUserTrophy, out ArenaMileStoneReward latestPassedMileStoneReward);

		if (dataModel.claimedReward == null)
		{
			// With no claimed list, the latest passed milestone counts as unclaimed unless its
			// index is 0.
			if (indexToStartFindingUnclaimedReward == 0)
			{
				arenaMileStoneReward = default;
				return false;
			}

			arenaMileStoneReward = latestPassedMileStoneReward;
			return true;
		}

		// E.g. latest passed index 3 with rewards 3 and 2 claimed returns milestone 1; if 1 is
		// also claimed the result is false.
		for (int i = indexToStartFindingUnclaimedReward; i > 0; i--)
		{
			var curReward = _rankingRewardDataAsset.GetMilestoneRewardByIndex(i);
			if (dataModel.claimedReward.Contains(curReward.id) == false)
			{
				arenaMileStoneReward = curReward;
				return true;
			}
		}

		arenaMileStoneReward = default;
		return false;
	}

	public int GetLatestPassedMileStone(out ArenaMileStoneReward rewardInfo)
	{
		return _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(CurUserTrophy, out rewardInfo);
	}
}
