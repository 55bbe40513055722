/*
 * Holds the cosmetic configuration returned by ThetaDataAPI.GetCosmeticProfileConfig: info per
 * type id (keyed as cosmeticMap in JSON) and a selected quantity per CosmeticProfileType. Lookups
 * swallow exceptions, so a missing key or a null map yields a default info or a quantity of 1.
 * SetDefault sets version to -1, and IsEmpty counts that as empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Quarito.ThetaDataAPI
{
    [System.Serializable]
    public struct CosmeticTypeInfo : ICustomDefaultable<CosmeticTypeInfo>
    {
        public int selectedQuantity;

        public bool IsEmpty() => false;

        public CosmeticTypeInfo SetDefault()
        {
            selectedQuantity = 0;
            return this;
        }
    }

    [System.Serializable]
    public struct CosmeticProfileConfig : ICustomDefaultable<CosmeticProfileConfig>
    {
        public int version;

        [JsonProperty("cosmeticMap")]
        
        public Dictionary<int, CosmeticProfileInfo> cosmeticProfileMap;

        
        public Dictionary<CosmeticProfileType, CosmeticTypeInfo> typeConfigs;

        public CosmeticProfileConfig SetDefault()
        {
            version = -1;
            if (cosmeticProfileMap == null)
            {
                cosmeticProfileMap = new();
            }
            else
            {
                // The dictionary is cleared rather than replaced, so any struct copy that shares
                // this Dictionary reference is emptied too.
                cosmeticProfileMap.Clear();
            }
            if (typeConfigs == null)
            {
                typeConfigs = new();
            }
            else
            {
                typeConfigs.Clear();
            }
            return this;
        }

        public bool IsEmpty() => version <= 0;
        
        public CosmeticProfileInfo GetServerSideInfo(int typeId)
        {
            try
            {
                return cosmeticProfileMap[typeId];
            }
            catch
            {
                return DataCreatorUtils.CreateDefaultInstance<CosmeticProfileInfo>();
            }
        }
        
        public int GetSelectedQuantity(CosmeticProfileType cosmeticType)
        {
            try
            {
                // An absent type gives 1, not the 0 that CosmeticTypeInfo.SetDefault sets. A null
                // typeConfigs throws, and the catch also gives 1.
                if (typeConfigs.TryGetValue(cosmeticType, out var typeInfo))
                {
                    return typeInfo.selectedQuantity;    
                }
                return 1;
            }
            catch
            {
                return 1;
            }
        }
        
    }
}
