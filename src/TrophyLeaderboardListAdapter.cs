/*
 * Trophy leaderboard list that reuses the base paging and supplies only a query key, built from a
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

public class TrophyLeaderboardListAdapter : LeaderboardListAdapterBase<CommonLeaderboardItemView>
{
	private const string LB_TROPHY_LEADERBOARD_FORMAT = "TRTrophy_{0}";
	private const string LB_TROPHY_LEADERBOARD_WITH_COUNTRY_FORMAT = "TRTrophy-{0}_{1}";
	private const int SEASON_ID = 0;//For release game

	protected override LBType GetLBType()
	{
		return LBType.Trophie;
	}

	protected override string GetLeaderboardQueryType()
	{
		// Inserts the season id into the format, so SEASON_ID 0 gives the key "TRTrophy_0".
		return string.Format(LB_TROPHY_LEADERBOARD_FORMAT, SEASON_ID);
	}
}
