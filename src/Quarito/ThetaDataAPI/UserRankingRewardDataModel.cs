/*
 * Holds the user's trophy count and the set of claimed ranking reward ids from
 * GetUserRankingRewardData. Every helper goes through ClaimedReward, which creates the set when
 * JSON left it null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Quarito.ThetaDataAPI
{
    [System.Serializable]
    public struct UserRankingRewardDataModel : ICustomDefaultable<UserRankingRewardDataModel>
    {
        [JsonProperty("trophy")]
        public int curUserTrophy;

        [JsonProperty("rewards")]
        public HashSet<int> claimedReward;

        public HashSet<int> ClaimedReward
        {
            // Because this is a struct, the newly created set is stored only in the copy the
            // getter runs on.
            get
            {
                if (claimedReward == null)
                {
                    claimedReward = new HashSet<int>();
                }
                return claimedReward;
            }
        }
        
        public bool IsEmpty() => false;

        public UserRankingRewardDataModel SetDefault()
        {
            curUserTrophy = 0;
            claimedReward = new HashSet<int>();
            return this;
        }

        public void AddClaimedReward(int claimedRewardId)
        {
            // HashSet ignores a repeated id, so adding the same id twice leaves ClaimedRewardCount
            // unchanged.
            ClaimedReward.Add(claimedRewardId);
        }
        
        public bool IsClaimedReward(int rewardId)
        {
            return ClaimedReward.Contains(rewardId);
        }

        public int ClaimedRewardCount()
        {
            return ClaimedReward.Count;
        }
    }
}
