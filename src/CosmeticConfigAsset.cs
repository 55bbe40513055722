/*
 * Builds and serves a dictionary of combined cosmetic configs keyed by cosmetic ID, each pairing a
 * Unity-side CosmeticConfigBase with a server-side CosmeticServerConfig. FakeApplyServerConfig
 * replaces the whole dictionary with generated server data for every Unity config.
 * ApplyConfigFromServer adds or overwrites one entry from an inventory record. The TryGet methods
 * read the dictionary, narrowing from the full config to the Unity-side config to a requested
 * subtype. A separate serialized list maps cosmetic types to required levels.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.AddressableAssets;

[CreateAssetMenu(fileName = "CosmeticConfigData", menuName = "Data/CosmeticConfigAsset")]
[System.Serializable]
public class CosmeticConfigAsset : ScriptableObject
{
    [SerializeField]public CosmeticUnityConfigs unitySideConfig;
    /// <summary>
    /// Not serialized, so it stays empty until one of the apply methods fills it, and every lookup
    /// fails before then.
    /// </summary>
    Dictionary<int, CosmeticConfig> dictCosmeticConfig = new Dictionary<int, CosmeticConfig>();


    [System.Serializable]
    public struct CosmeticTypeLevelConfig
    {
        public CosmeticAddInType cosmeticType;
        public int heroLevelRequired;
    }
    public Dictionary<int, CosmeticConfig> DictCosmeticConfig => dictCosmeticConfig;
    
    [SerializeField]
    List<CosmeticTypeLevelConfig> listLevelRequiredCosmetic;


    public void FakeApplyServerConfig()
    {
        List<CosmeticConfig> listCosmeticConfig = new List<CosmeticConfig>();
        int index = 0;
        unitySideConfig.configs.ForEach(unityConfig =>
        {
            CosmeticConfig newConfig = new();
            newConfig.unitySideConfig = unityConfig;
            // index % 3 + 1 cycles the cast value 1, 2, 3, 1, so index 3 gets 1 again. cosmeticId
            // is left at 0 rather than -1, so the server part never reports IsEmpty.
            newConfig.serverConfig = new()
            {
                // Giả sực có 3 loại rarity
                rarity = (CosmeticRarity) ((index % 3) + 1),
                cosmeticName = $"Cosmetic {index}",
            };
            listCosmeticConfig.Add(newConfig);
            index ++;
        });
        // sau khi generate xong hẳn đi tạo cosmetic config
        dictCosmeticConfig = ConvertListToDict(listCosmeticConfig);
    }

    public void ApplyConfigFromServer(InventoryServerConfig serverConfig)
    {
        // Matches the record's type field against Unity cosmetic IDs; the first match wins.
        var configBase = unitySideConfig.configs.Find(elem => elem.CosmeticId == serverConfig.type);
        // unity version doesnt contain this cosmetic (new cosmetic is release to the game)
        if (configBase == null) return;
        CosmeticConfig cosmeticConfig = new();
        cosmeticConfig.unitySideConfig = configBase;
        // The extras JSON fills rarity, description and SetId. cosmeticId and cosmeticName are
        // then overwritten from the Unity config and the record, so any such values in extras are
        // discarded.
        cosmeticConfig.serverConfig = JsonConvert.DeserializeObject<CosmeticServerConfig>(serverConfig.extras.ToString());
        cosmeticConfig.serverConfig.cosmeticId = configBase.CosmeticId;
        cosmeticConfig.serverConfig.cosmeticName = serverConfig.name;
        // Indexer assignment, so applying the same ID again replaces the earlier entry instead of
        // throwing.
        dictCosmeticConfig[configBase.CosmeticId] = cosmeticConfig;
    }

    Dictionary<int, CosmeticConfig> ConvertListToDict(List<CosmeticConfig> list)
    {
        Dictionary<int, CosmeticConfig> configDictionary = new Dictionary<int, CosmeticConfig>();
        list.ForEach((x) =>
        {
            // With duplicate IDs, a later list entry overwrites an earlier one.
            configDictionary[x.unitySideConfig.CosmeticId] = x;
        });
        return configDictionary;
    }

    public bool TryGetCosmeticResourceConfigT<T>(int cosmeticId, out T result) where T: CosmeticConfigBase
    {
        result = default;
        if (TryGetCosmeticResourceConfig(cosmeticId, out var resultBase) == false) return false;
        // If the stored config is a different subclass, this returns false and result stays null.
        if (resultBase is T parsedResult)
        {
            result = parsedResult;
            return true;
        }

        return false;
    }
    
    public bool TryGetCosmeticResourceConfig(int cosmeticId, out CosmeticConfigBase result)
    {
        result = null;
        if (TryGetCosmeticConfig(cosmeticId, out var configTmp) == false) return false;
        result = configTmp.unitySideConfig;
        return true;
    }

    public bool TryGetCosmeticConfig(int cosmeticId, out CosmeticConfig result)
    {
        if (dictCosmeticConfig.TryGetValue(cosmeticId, out result) == false)
        {
            // On a miss, the out value comes from DataCreatorUtils instead of the bare default
            // struct.
            result = DataCreatorUtils.CreateDefaultInstance<CosmeticConfig>();
            return false;
        }
        return true;
    }
    
    public CosmeticTypeLevelConfig GetCosmeticTypeLevelConfig(CosmeticAddInType cosmeticType)
    {
        // List.Find returns a default struct when nothing matches: the enum's default value and
        // level 0.
        return listLevelRequiredCosmetic.Find(elem => elem.cosmeticType == cosmeticType);
    }
    
    
    // Get cosmetic type for minion level
    public CosmeticAddInType GetCosmeticTypeForMinionLevel(int minionLevel)
    {
        // Requires an exact level match; the first matching entry wins, and no match yields the
        // enum's default value.
        var config = listLevelRequiredCosmetic
            .Find(config => config.heroLevelRequired == minionLevel);
        return config.cosmeticType;
    }
}
