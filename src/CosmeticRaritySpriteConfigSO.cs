/*
 * Asset mapping rarities to sprites. GetCosmeticSprite returns the first matching entry's sprite.
 * A rarity without an entry yields the default struct, so the sprite is null.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "CosmeticRaritySpriteConfigSO", menuName = "Configs/CosmeticRaritySpriteConfigSO")]
public class CosmeticRaritySpriteConfigSO : ScriptableObject
{
    [SerializeField] List<CosmeticRaritySpriteConfig> listConfig;
    
    public Sprite GetCosmeticSprite(CosmeticRarity cosmeticRarity)
    {
        return listConfig.Find(elem => elem.rarity == cosmeticRarity).sprite;
    }

    [System.Serializable]
    public struct CosmeticRaritySpriteConfig
    {
        public CosmeticRarity rarity;
        public Sprite sprite;
    }
}
