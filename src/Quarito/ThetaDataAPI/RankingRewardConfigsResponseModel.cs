/*
 * Decodes ranking milestones and finds the one a trophy count has reached. Each
 * ArenaMileStoneReward packs arena, division and milestone into its id and builds display names
 * from them. RankingRewardConfigsResponseModel holds the arena table and the milestone array,
 * which the search needs sorted by ascending trophyPoint.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Quarito.ThetaDataAPI
{
    [Serializable]
    public struct ArenaMileStoneReward
    {
        public int amount;
        public InventoryItemType systemRewardType;
        public int itemId;
        public int id;
        public int trophyPoint;

        private const string TROPHY_RANK_FORMAT = "{0} <color={1}>{2}</color>";
        private const string TROPHY_RANK_FORMAT_WITHOUT_COLOR = "{0} {1}";
        private const string COLOR_TROPHY_FORMAT = "#FFD15F";
        private const string ERROR_STR = "Error";
        /// <summary>
        /// The id splits as arena*10000 + division*100 + milestone. For example, id 30204 gives
        /// arena 3, division 2 and milestone 4. The arena number is cast through sbyte before it
        /// becomes an ArenaType.
        /// </summary>
        public ArenaType GetArenaType() => (ArenaType)(sbyte)(id / 10000);
        public int GetDivision() => id / 100 % 100;
        public int GetMilestone() => id % 100;

        /// <summary>
        /// "UNRANKED {IV}"
        /// </summary>
        public string GetFullName(string colorFomat = COLOR_TROPHY_FORMAT)
        {
            var arenaType = GetArenaType();
            var division = GetDivision();
            var rankText = string.Empty;
            // SUPER_CHAMPION gets no numeral, so rankText stays empty and the color tag wraps
            // nothing: "SUPER CHAMPION <color=#FFD15F></color>" once underscores are replaced.
            if (arenaType != ArenaType.SUPER_CHAMPION)
            {
                rankText = MathUtils.ArabicToRoman(division);
            }
            // Replace runs over the whole formatted string, so underscores in colorFomat also
            // become spaces.
            return string.Format(TROPHY_RANK_FORMAT, arenaType, colorFomat, rankText).Replace('_', ' ');
        }
        
        
        public string GetFullNameForInfoOnly()
        {
            try
            {
                var arenaType = GetArenaType();
                var division = GetDivision();
                // Unlike GetFullName, the division prints as a plain number (2, not II) and
                // underscores are kept.
                return string.Format(TROPHY_RANK_FORMAT_WITHOUT_COLOR, arenaType, division);
            }
            catch
            {
                CommonLog.LogError("GetFullNameForInfoOnly is error: " + id);
                return String.Format(TROPHY_RANK_FORMAT_WITHOUT_COLOR, ERROR_STR, ERROR_STR);
            }
        }
    }

    [System.Serializable]
    public struct RankingRewardConfigsResponseModel : ICustomDefaultable<RankingRewardConfigsResponseModel>
    {
        public string version;
        [JsonProperty("arenaList")]
        public Dictionary<ArenaType, ArenaConfig> arenaDic;

        [JsonProperty("rewardConfig")]
        
        public ArenaMileStoneReward[] rewardArr;

        public bool IsEmpty() => string.IsNullOrEmpty(version);

        public RankingRewardConfigsResponseModel SetDefault()
        {
            version = string.Empty;
            arenaDic = new(Enum.GetNames(typeof(ArenaType)).Length);
            rewardArr = Array.Empty<ArenaMileStoneReward>();
            return this;
        }

        // return: index in rewardArray
        public int GetLatestPassedMileStoneByTrophy(int trophy, out ArenaMileStoneReward rewardInfo)
        {
            try
            {
                // Negative trophies are clamped to 0. With an empty rewardArr, the index -1 below
                // throws, and the catch returns -1 with a default rewardInfo.
                trophy = Mathf.Max(0, trophy);
                // Binary search
                var left = 1; // Inclusive
                var right = rewardArr.Length - 1; //Exclusive

                // A trophy count at or past the last milestone returns the last index at once,
                // because the loop only looks for a bracket between two entries.
                if (trophy >= rewardArr[right].trophyPoint)
                {
                    rewardInfo = rewardArr[right];
                    return right;
                }
                while (left < right)
                {
                    var mid = (left + right) / 2;
                    // The loop stops when trophy lies in [trophyPoint of mid-1, trophyPoint of
                    // mid), which makes mid-1 the latest milestone reached.
                    if (rewardArr[mid - 1].trophyPoint <= trophy && trophy < rewardArr[mid].trophyPoint)
                    {
                        break;
                    }
                    else if (trophy < rewardArr[mid].trophyPoint)
                    {
                        right = mid - 1;
                    }
                    else
                    {
                        left = mid + 1;
                    }
                }

                // Example with trophyPoints 0,100,200,300,400 and trophy 150: right=4,
                // mid=(1+4)/2=2 brackets 100..200, the loop breaks, and res=(1+4)/2-1=1, the entry
                // at 100. With trophy 50, right drops to 1 and res=(1+1)/2-1=0.
                var res = (left + right) / 2 - 1;
                rewardInfo = rewardArr[res];
                CommonLog.Log("GetLatestPassedMileStoneByTrophy result: " + rewardInfo.trophyPoint);
                return res;
            }
            catch (Exception e)
            {
                CommonLog.LogError("GetLatestPassedMileStoneByTrophy is error: " + trophy + "__" + e.GetBaseException() + "\n" + e.StackTrace);
                rewardInfo = default;
                return -1;
            }
        }

        public ArenaMileStoneReward GetMilestoneRewardByIndex(int index)
        {
            // An out-of-range index returns a copy of the first or last entry with no reward
            // (amount 0, itemId -1, type DEFAULT) and a trophyPoint of int.MinValue or
            // int.MaxValue. The array itself is untouched because the struct is copied. rewardArr
            // needs at least one entry.
            if (index < 0)
            {

                var mileStone = rewardArr[0];
                mileStone.amount = 0;
                mileStone.itemId = -1;
                mileStone.systemRewardType = InventoryItemType.DEFAULT;
                mileStone.trophyPoint = int.MinValue;
                return mileStone;
            }
            else if (index >= rewardArr.Length)
            {
                var mileStone = rewardArr[^1];
                mileStone.amount = 0;
                mileStone.itemId = -1;
                mileStone.systemRewardType = InventoryItemType.DEFAULT;
                mileStone.trophyPoint = int.MaxValue;
                return mileStone;
            }
            return rewardArr[index];
        }
    }
}
