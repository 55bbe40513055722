/*
 * Leaderboard paging request and response, where the response carries a page of entries plus the
 * player's own row, together with the row and profile shapes and the enum of board types.
 */
using System;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using Quarito.Http;
using Quarito.Internal;

namespace Quarito.ThetaLeaderboardAPI
{
    [Serializable]
    public struct GetLeaderboardDataRequestModel
    {
        /// <summary>
        /// Board type sent as a string, not as an LBType value; pageNumber and pageSize select the
        /// slice.
        /// </summary>
        public string lbType;
        public int pageNumber;
        public int pageSize;
    }

    public struct GetLeaderboardDataResponseModel
    {
        public LBDataModel[] entries;
        public LBDataModel mineLb;

        /// <summary>
        /// Filled from the JSON key total, not from totalRecords.
        /// </summary>
        [JsonProperty("total")]
        public int totalRecords;
    }

    [Serializable]
    public struct LBDataModel
    {
        public PlayerLBInfo profileInfo;

        public int score;

        public int rank;
    }

    /// <summary>
    /// Values don't follow declaration order, since MVP is 9 and Triple is 7. Each country board
    /// numbered 200 to 209 is 200 plus a base board's number, for example Trophie 0 and
    /// NEW_LB_TROPHIE_COUNTRY 200, or MVP 9 and NEW_LB_MVP_COUNTRY 209.
    /// </summary>
    [Serializable]
    public enum LBType
    {
        Trophie = 0,
        Victory = 1,
        Win_Streak = 2,
        Heroes = 3,
        Skins = 4,
        NEW_LB_TROPHIE_TEAM = 5,
        MVP = 9,
        Triple = 7,
        Mega = 8,
        LB_LIKE = 6,
        Tournament = 12,
        NEW_LB_TROPHIE_COUNTRY = 200,
        NEW_LB_WIN_COUNTRY = 201,
        NEW_LB_STREAK_COUNTRY = 202,
        LB_HERO_COUNTRY = 203,
        LB_SKIN_COUNTRY = 204,
        NEW_LB_TROPHIE_TEAM_COUNTRY = 205,
        NEW_LB_MVP_COUNTRY = 209,
        NEW_LB_TRIPLE_COUNTRY = 207,
        NEW_LB_MEGA_COUNTRY = 208,
        LB_LIKE_COUNTRY = 206,
        LB_TROPHY_SPECIAL_EVENT = 300,
        LB_WEEKLY_CHAMPION = 1000
    }

    [Serializable]
    public struct PlayerLBInfo
    {
        public string userId;
        public string username;
        public int trophy;
        public int trophyLevel;
        public int avatarId;
        public int frameId;
        public string guildName;
        public string country;
    }
}
