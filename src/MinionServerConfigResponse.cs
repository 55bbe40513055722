/*
 * Server minion configuration deserialized through Newtonsoft. It holds a version string, a list
 * of minion types with their name, rarity and skins, an evolve configuration and a maximum level.
 * JsonProperty attributes map the short server keys onto these fields, and the response counts as
 * empty until a version string is present.
 */
using System;
using System.Collections.Generic;
using GameFeatures.Common.MinionData;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
public struct MinionServerConfigResponse : ICustomDefaultable<MinionServerConfigResponse>
{
    /// <summary>
    /// One minion type as the server sends it. The "type" key lands in heroTypeId.
    /// </summary>
    [Serializable]
    public struct MinionConfig
    {
        [JsonProperty("type")] public int heroTypeId;
        [JsonProperty("name")] public string heroName;
        [JsonProperty("rarity")] public HeroRarity heroRarity;

        [JsonProperty("skins")] public List<SkinConfig> skinConfigs;
    }

    /// <summary>
    /// One skin of a minion type. The "id" key lands in skinId, and the uniform id is carried
    /// alongside it.
    /// </summary>
    [Serializable]
    public struct SkinConfig
    {
        [JsonProperty("id")] public int skinId;
        [JsonProperty("name")] public string skinName;
        [JsonProperty("uniformId")] public int uniformId;
        [JsonProperty("rarity")] public SkinRarity skinRarity;
    }

    public string version;
    [JsonProperty("minions")]
    public List<MinionConfig> minionServerDataConfig;
    [SerializeField, JsonProperty("evolveConfig")]
    public EvolveMinionConfig evolveMinionConfig;

    [SerializeField, JsonProperty("maxLevel")]
    public int maxLevel;

    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(version);
    }

    /// <summary>
    /// Clearing version makes IsEmpty return true. maxLevel keeps whatever value it had.
    /// </summary>
    public MinionServerConfigResponse SetDefault()
    {
        version = string.Empty;
        minionServerDataConfig = null;
        evolveMinionConfig = default;
        return this;
    }
}
