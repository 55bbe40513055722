/*
 * Finds a hero background sprite reference. The skin id is looked up in the skin config, and that
 * skin's hero rarity is the key into the serialized table. A lookup exception or a rarity with no
 * entry returns null.
 */
using GameFeatures.Common.MinionData;
using UnityEngine;
using UnityEngine.AddressableAssets;

[CreateAssetMenu(fileName = "RankingRewardHeroBGConfig",
    menuName = "Configs/RankingReward/BG/RankingRewardHeroBGConfig")]
public class RankingRewardHeroBGConfig : ScriptableObject
{
    [SerializeField] private CustomListToDictionary<HeroRarity, AssetReferenceSprite> _heroBGs;

    [SerializeField] private SkinConfig _skinConfig;

    public AssetReferenceSprite GetHeroBGKey(int skinId)
    {
        try
        {
            var skinInfo = _skinConfig.GetSkinInfo(skinId);
            // Reuses GetHeroBGKeyByRarity, so a rarity missing from the table also returns null
            // here.
            return GetHeroBGKeyByRarity(skinInfo.HeroRarity);
        }
        catch
        {
            return null;
        }
    }

    public AssetReferenceSprite GetHeroBGKeyByRarity(HeroRarity cosmeticType)
    {
        if (_heroBGs.TryGetValue(cosmeticType, out AssetReferenceSprite result))
        {
            return result;
        }

        return null;
    }
}
