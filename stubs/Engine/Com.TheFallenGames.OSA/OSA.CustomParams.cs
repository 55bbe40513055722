// Stand-in for OSA (Optimized ScrollView Adapter package), namespace Com.TheFallenGames.OSA.CustomParams:
// BaseParamsWithPrefab, the parameters of a list whose items are copies of one prefab.
using System;
using Com.TheFallenGames.OSA.Core;
using UnityEngine;

namespace Com.TheFallenGames.OSA.CustomParams
{
    [Serializable]
    public class BaseParamsWithPrefab : BaseParams
    {
        /// <summary>The item template; deactivated at initialisation (a blank one is built when unset).</summary>
        public RectTransform ItemPrefab;
    }
}
