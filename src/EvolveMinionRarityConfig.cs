using System;
using GameFeatures.Common.MinionData;
using Newtonsoft.Json;

/// <summary>
/// The evolve price for one skin rarity: startCost from level 1, intervalCost more per level above.
/// </summary>
[Serializable]
public struct EvolveMinionRarityConfig
{
    [JsonProperty("rarity")] public SkinRarity rarity;
    [JsonProperty("startCost")] public int startCost;
    [JsonProperty("intervalCost")] public int intervalCost;
}
