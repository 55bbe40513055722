/*
 * Asset mapping each cosmetic add-in type to an Addressables reference for its icon. GetSpite
 * returns the first match's reference, or null when no entry matches; loading is left to the
 * caller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Serialization;

[CreateAssetMenu(fileName = "CosmeticTypeImgConfig", menuName = "Configs/Cosmetics/CosmeticTypeImgConfig")]
public class CosmeticTypeImgConfig : ScriptableObject
{
    [SerializeField] private List<CosmeticTypeImageConfig> listSpriteConfig;
    
    public AssetReference GetSpite(CosmeticAddInType cosmeticType)
    {
        return listSpriteConfig.Find(elem => elem.cosmeticType == cosmeticType).spriteAssetRef;
    }
    
    [System.Serializable]
    public struct CosmeticTypeImageConfig
    {
        public CosmeticAddInType cosmeticType;
        public AssetReference spriteAssetRef;
    }
}
