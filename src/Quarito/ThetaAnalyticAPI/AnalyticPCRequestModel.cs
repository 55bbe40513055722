using System;

namespace Quarito.ThetaAnalyticAPI
{
    /// <summary>
    /// One analytics event. thetan is the hash of timeStamp followed by every parameter value in
    /// order, keyed with the analytics key.
    /// </summary>
    [Serializable]
    public struct AnalyticPCRequestModel
    {
        public string eventName;
        public string userId;
        public string deviceOS;
        public string country;
        public int timeStamp;
        public string thetan;
        public AnalyticPCParamModel[] eventParams;
    }
}
