/*
 * Deserialized shape of a cosmetic profile reward. It holds the item kind, the cosmetic id in
 * type, and a nested "prop" object whose rarity is exposed through Rarity; CosmeticType is
 * computed from the id on each read.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Quarito.ThetaDataAPI;

[Serializable]
public struct CosmeticProfileItemOpenBox
{
    public InventoryItemType kind;
    // this is cosmetic id
    public int type;
    /// <summary>
    /// The attribute lets Newtonsoft fill this private field from the "prop" key.
    /// </summary>
    [JsonProperty("prop")]
    private CustomProp prop;
    public CosmeticRarity Rarity => prop.rarity;
    public CosmeticProfileType CosmeticType => CosmeticUtils.GetCosmeticProfileType(type);

    [Serializable]
    private struct CustomProp
    {
        public CosmeticRarity rarity;
    }
}
