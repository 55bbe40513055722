using System;
using GameFeatures.Common.MinionData;

namespace Core.Asset
{
    /// <summary>
    /// An owned hero's new data, with the id of the hero it replaces.
    /// </summary>
    [Serializable]
    public struct ChangeMinionDataEventArg
    {
        public string minionId;
        public MinionDataModel minionDataModel;
    }
}
