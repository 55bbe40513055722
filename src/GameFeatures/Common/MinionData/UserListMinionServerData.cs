using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GameFeatures.Common.MinionData
{
    /// <summary>
    /// Every hero the player owns, as GET /minion returns it.
    /// </summary>
    [Serializable]
    public struct UserListMinionServerData : ICustomDefaultable<UserListMinionServerData>
    {
        [JsonProperty("minions")] public List<MinionDataModel> minions;

        /// <summary>
        /// A list that never came counts as empty; an empty list that came does not.
        /// </summary>
        public bool IsEmpty() => minions == null;

        public UserListMinionServerData SetDefault()
        {
            minions = new List<MinionDataModel>();
            return this;
        }
    }
}
