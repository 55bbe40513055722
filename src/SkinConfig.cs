/*
 * Keeps per-skin data in an Odin-serialized dictionary keyed by skin id, plus evolve-cost
 * settings. Each SkinInfo holds serialized asset keys and references. Its server-side fields live
 * in a non-serialized inner struct that ApplyServerConfig fills at runtime. SkinConfig looks skins
 * up, filters them by uniform id, picks one at random and prices minion evolution from the
 * per-rarity cost config.
 */
using System;
using System.Linq;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using System.Collections.Generic;
using Quantum;
using UnityEngine.AddressableAssets;
using MinionData = GameFeatures.Common.MinionData;


[System.Serializable]
public struct SkinInfo : ICustomDefaultable<SkinInfo>
{
    public int skinId;
    public string addressableKeyMenuSkin;
    public AssetRefSkinDataConfig Skin;

    public string ingameSkinAssetBaseName;
    public AssetReferenceGameObject IngameSkinAssetRef;

    public string minionAvatarSprKey; // Load from admin at runtime
    public string minionFullAvatarSprKey; // Load from admin at runtime, height = 250

    /// <summary>
    /// Not serialized, so until ApplyServerConfig runs every property below returns 0 or null.
    /// </summary>
    [NonSerialized] private ServerSkinInfo serverDataConfig;

    public MinionData.HeroRarity HeroRarity => serverDataConfig.heroRarity;
    public MinionData.SkinRarity SkinRarity => serverDataConfig.skinRarity;
    public int HeroTypeId => serverDataConfig.heroTypeId;
    public string SkinName => serverDataConfig.skinName;
    public string HeroName => serverDataConfig.heroName;
    public int UniformId => serverDataConfig.uniformId;
    public int MaxLevel => serverDataConfig.maxLevel;

    public void ApplyServerConfig(MinionData.HeroRarity heroRarity, MinionData.SkinRarity skinRarity, int heroTypeId, string skinName, string heroName, int uniformid, int maxLevel)
    {
        serverDataConfig = new ServerSkinInfo()
        {
            heroRarity = heroRarity,
            skinRarity = skinRarity,
            heroTypeId = heroTypeId,
            skinName = skinName,
            heroName = heroName,
            uniformId = uniformid,
            maxLevel = maxLevel
        };
    }


    public bool IsEmpty()
    {
        // Either a missing menu key or the -1 id from SetDefault marks the entry as empty.
        return string.IsNullOrEmpty(addressableKeyMenuSkin) || skinId == -1;
    }

    /// <summary>
    /// Sets both fields IsEmpty checks, so a defaulted SkinInfo always reads as empty.
    /// </summary>
    public SkinInfo SetDefault()
    {
        skinId = -1;
        addressableKeyMenuSkin = string.Empty;
        return this;
    }

    struct ServerSkinInfo
    {
        public MinionData.HeroRarity heroRarity;
        public MinionData.SkinRarity skinRarity;
        public int heroTypeId;
        public string skinName;
        public string heroName;
        public int uniformId;
        public int maxLevel;

    }
}

[CreateAssetMenu(fileName = "Skin Config")]
public class SkinConfig : SerializedScriptableObject
{
    [OdinSerialize] private Dictionary<int, SkinInfo> dicSkinInfo;


    [SerializeField]
    private EvolveMinionConfig evolveMinionConfig;

    [SerializeField] private int maxMinionLevel;


    public int MaxMinionLevel
    {
        get => maxMinionLevel;
        set => maxMinionLevel = value;
    }

    public Dictionary<int, SkinInfo> DicSkinInfo => dicSkinInfo;


    public SkinInfo GetSkinInfo(int skinId)
    {
        // Missing ids get a fallback from DataCreatorUtils instead of an exception.
        if (dicSkinInfo.TryGetValue(skinId, out var skin))
        {
            return skin;
        }

        return DataCreatorUtils.CreateDefaultInstance<SkinInfo>();
    }

    public void SetSkinInfo(int skinId, SkinInfo skinInfo)
    {
        // The indexer inserts or overwrites, so a new id is added rather than rejected.
        dicSkinInfo[skinId] = skinInfo;
    }

    public List<SkinInfo> GetSkinInfoForUniformId(int uniformId, List<int> exceptSkinId = null)
    {
        List<SkinInfo> listSkinInfoOfUniformId = new List<SkinInfo>();
        foreach (var skinInfo in dicSkinInfo)
        {
            // UniformId is server data, so skins not yet configured report 0 and match a request
            // for uniform 0.
            if (skinInfo.Value.UniformId != uniformId) continue;
            if (exceptSkinId != null && exceptSkinId.Contains(skinInfo.Key)) continue;
            listSkinInfoOfUniformId.Add(skinInfo.Value);
        }

        return listSkinInfoOfUniformId;
    }


    public void ApplyEvolveConfigFromServer(EvolveMinionConfig serverConfig)
    {
        evolveMinionConfig = serverConfig;
    }

    public EvolveMinionRarityConfig GetEvolveCostConfig(MinionData.SkinRarity rarity)
    {
        // Returns the default for the type when no entry has the rarity.
        return evolveMinionConfig.listConfig.Find(elem => elem.rarity == rarity);
    }


    public SkinInfo RandomSkin()
    {
        // Random.Range with ints excludes its upper bound, so every key can be picked; an empty
        // dictionary throws.
        return dicSkinInfo.ElementAt(UnityEngine.Random.Range(0, dicSkinInfo.Count)).Value;
    }

    public int CalculateEvolveMinionCost(MinionData.SkinRarity heroRarity, int currentMinionLevel)
    {
        // At or beyond the max level there is nothing to evolve, so the cost is 0.
        if (currentMinionLevel >= MaxMinionLevel)
            return 0;

        var minionRarityConfig = GetEvolveCostConfig(heroRarity);
        int nextMinionLevel = currentMinionLevel + 1;

        // Priced by the level being reached: from level 1 the next level is 2 and the cost is
        // startCost; from level 3 it is startCost + 2 × intervalCost.
        return minionRarityConfig.startCost + (nextMinionLevel - 2) * minionRarityConfig.intervalCost;
    }
}
