/*
 * Maps a cosmetic add-in item type id to an icon sprite reference. The id is resolved to a
 * CosmeticConfig through the add-in config asset, and that config's CosmeticType is the key into
 * the serialized icon table. Every failure path returns null.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;


[CreateAssetMenu(fileName = "RankingRewardCosmeticProfileItemTypeSprConfig",
    menuName = "Configs/RankingReward/BG/RankingRewardCosmeticProfileItemTypeSprConfig")]
public class RankingRewardCosmeticAddInItemTypeSprConfig : ScriptableObject
{
    [SerializeField]
    private CustomListToDictionary<CosmeticAddInType, AssetReferenceSprite> _cosmeticItemTypeIcons;

    [SerializeField] CosmeticConfigAsset _cosmeticAddInConfig;

    public AssetReferenceSprite GetCosmeticAddInIconItemTypeKey(int itemTypeId)
    {
        // An exception during the lookup is swallowed and returns null, the same as an unknown id,
        // so callers must expect null.
        try
        {
            if (_cosmeticAddInConfig.TryGetCosmeticConfig(itemTypeId, out CosmeticConfig config))
            {
                return GetCosmeticBGKeyByCosmeticType(config.CosmeticType);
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

    public AssetReferenceSprite GetCosmeticBGKeyByCosmeticType(CosmeticAddInType cosmeticAddInType)
    {
        // A type with no entry in the table returns null.
        if (_cosmeticItemTypeIcons.TryGetValue(cosmeticAddInType, out AssetReferenceSprite result))
        {
            return result;
        }

        return null;
    }
}
