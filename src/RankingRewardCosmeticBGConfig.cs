/*
 * Chooses a background sprite reference by cosmetic rarity. Profile items take their rarity from
 * the profile config's server-side info, and add-in items take it from the add-in config. Both
 * then look the rarity up in the serialized table. An unknown id, a missing table entry or an
 * exception all return null.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

[CreateAssetMenu(fileName = "RankingRewardCosmeticBGConfig",
    menuName = "Configs/RankingReward/BG/RankingRewardCosmeticBGConfig")]
public class RankingRewardCosmeticBGConfig : ScriptableObject
{
    [SerializeField] private CustomListToDictionary<CosmeticRarity, AssetReferenceSprite> _cosmeticBGs;

    [SerializeField] private CosmeticProfileConfigAsset _cosmeticProfileConfig;
    [SerializeField] CosmeticConfigAsset _cosmeticAddInConfig;

    public AssetReferenceSprite GetCosmeticProfileBGKey(int itemTypeId)
    {
        // An exception from GetItemConfig or from reading ServerSideInfo returns null instead of
        // propagating.
        try
        {
            var itemConfig = _cosmeticProfileConfig.GetItemConfig(itemTypeId);
            return GetCosmeticBGKeyByCosmeticType(itemConfig.ServerSideInfo.rarity);
        }
        catch
        {
            return null;
        }
    }

    public AssetReferenceSprite GetCosmeticAddInBGKey(int itemTypeId)
    {
        try
        {
            // An id the add-in config does not know returns null without touching the table.
            if (_cosmeticAddInConfig.TryGetCosmeticConfig(itemTypeId, out CosmeticConfig config))
            {
                return GetCosmeticBGKeyByCosmeticType(config.CosmeticRarity);
            }
            else
            {
                return null;
            }
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// The key is a CosmeticRarity, whatever the parameter name says. A rarity with no entry
    /// returns null.
    /// </summary>
    public AssetReferenceSprite GetCosmeticBGKeyByCosmeticType(CosmeticRarity cosmeticType)
    {
        if (_cosmeticBGs.TryGetValue(cosmeticType, out AssetReferenceSprite result))
        {
            return result;
        }

        return null;
    }
}
