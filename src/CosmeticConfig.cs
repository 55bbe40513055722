using JetBrains.Annotations;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Localization;

/// <summary>
/// Hiện có 2 config thuộc cosmetic, 1 từ bên Serverside, 1 bên Unity Side
/// Unity side tạm thời đặt cá giá cả, SR, serverside quyết định cái này
/// </summary>
[System.Serializable]
public struct CosmeticConfig : ICustomDefaultable<CosmeticConfig>
{
    public CosmeticConfigBase unitySideConfig;
    public CosmeticServerConfig serverConfig;
    // some properties for easy access
    public CosmeticAddInType CosmeticType => unitySideConfig.CosmeticType;
    public CosmeticRarity CosmeticRarity => serverConfig.rarity;
    public string CosmeticName => serverConfig.cosmeticName;
    public string CosmeticDesc => serverConfig.description;
    public int CosmeticId => unitySideConfig.CosmeticId;
    
    public bool IsEmpty()
    {
        // Both parts must be unset: no Unity config and server id -1.
        return unitySideConfig == null && serverConfig.IsEmpty() ;
    }

    /// <summary>
    /// Works on a copy because this is a struct; callers must use the returned value.
    /// </summary>
    public CosmeticConfig SetDefault()
    {
        this.unitySideConfig = null;
        this.serverConfig.SetDefault();
        return this;
    }

}

// from serverSide
[System.Serializable]
public struct CosmeticServerConfig : ICustomDefaultable<CosmeticServerConfig>
{
    // some field for de-serialize from json or receive from inventory (core data form server)
    public int cosmeticId;
    public string cosmeticName;
    [JsonProperty("rarity")]
    public CosmeticRarity rarity;
    
    [JsonProperty("description")]
    public string description;
    
    [JsonProperty("SetId")]
    public int setId;

    public CosmeticServerConfig SetDefault()
    {
        // -1 marks an empty config, since 0 may be a valid id.
        cosmeticId = -1;
        return this;
    }

    public bool IsEmpty()
    {
        return cosmeticId == -1;
    }
}

// Cosmetic lưu những setting của cosmetic. 
// Đơn giản như công dụng cosmetic, level giới hạn, v.v
// CosmeticConfig serverside sẽ tiện hơn nhưng lưu ở Unity Side như thế này vẫn được
[System.Serializable]
public class CosmeticConfigBase : ScriptableObject
{
    [SerializeField] private int cosmeticId;
    [SerializeField] private CosmeticAddInType cosmeticType;
    [SerializeField] private UnityEngine.AddressableAssets.AssetReferenceSprite sprIcon;

    public UnityEngine.AddressableAssets.AssetReferenceSprite SprIcon => sprIcon;
    public CosmeticAddInType CosmeticType => cosmeticType;
    
    public int CosmeticId => cosmeticId;
    

    public virtual void ReleaseResource(AddressableResourceCache addressableLoader)
    {
        
    }
    
    /// <summary>
    /// Types without loadable assets return null.
    /// </summary>
    public virtual async Cysharp.Threading.Tasks.UniTask<ICosmeticResource> LoadResourceT(AddressableResourceCache addressableLoader)
    {
        return null;
    }

}
