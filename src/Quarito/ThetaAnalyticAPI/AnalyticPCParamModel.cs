/*
 * Serializable key and value string pair sent as a parameter to the analytics API.
 */
using System;
using Cysharp.Threading.Tasks;
using Quarito.Http;


namespace Quarito.ThetaAnalyticAPI
{
    [Serializable]
    public struct AnalyticPCParamModel
    {
        public string key;
        public string value;
    }

}
