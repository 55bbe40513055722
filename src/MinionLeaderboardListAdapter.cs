/*
 * Minion leaderboard list that reuses the base paging and supplies only a query key, built from a
 * format string and a season id.
 */
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine.Assertions;
using UnityEngine;
using Quarito;
using Quarito.ThetaDataAPI;
using Quarito.ThetaLeaderboardAPI;

public class MinionLeaderboardListAdapter : LeaderboardListAdapterBase<CommonLeaderboardItemView>
{
	private const string LB_MINION_LEADERBOARD_FORMAT = "TRMinion_{0}";
	private const string LB_MINION_LEADERBOARD_WITH_COUNTRY_FORMAT = "TRMinion-{0}_{1}";
	private const int SEASON_ID = 0;//For release game

	protected override LBType GetLBType()
	{
		return LBType.Heroes;
	}

	protected override string GetLeaderboardQueryType()
	{
		// Inserts the season id into the format, so SEASON_ID 0 gives the key "TRMinion_0".
		return string.Format(LB_MINION_LEADERBOARD_FORMAT, SEASON_ID);
	}
}
