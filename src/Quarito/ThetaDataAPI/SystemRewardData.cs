/*
 * Holds one granted reward, as returned by CallOpenBox and ClaimRankingReward. Because data is
 * typed object, Newtonsoft fills it with a JObject, JArray or primitive rather than a typed model.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

namespace Quarito.ThetaDataAPI
{
    [System.Serializable]
    public struct SystemRewardData : ICustomDefaultable<SystemRewardData>
    {
        [JsonProperty("kind")]
        public InventoryItemType kind;
        public object data;
        public bool IsEmpty() => kind == InventoryItemType.DEFAULT;

        public SystemRewardData SetDefault()
        {
            kind = InventoryItemType.DEFAULT;
            data = null;
            return this;
        }
    }
}
