/*
 * Static helpers for cosmetics. They fetch a type's localized display name from one table, map a
 * numeric profile id to a profile type by range, and load a profile sprite from an address built
 * from the id. Both name lookups reuse one static LocalizedString, setting its entry before each
 * await. The text is delivered through a callback after the method has returned.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Localization;
using UnityEngine.ResourceManagement.AsyncOperations;
using Quarito;
using Quarito.ThetaDataAPI;
using CosmeticProfileType = Quarito.ThetaDataAPI.CosmeticProfileType;

public static class CosmeticUtils
{
    private const string COSMETIC_LOCALIZE_TABLE = "cosmetic_table";

    private const string COSMETIC_TYPE_NAME_FORMAT = "Cosmetic_type_name_";

    static LocalizedString cosmeticLocalize = new LocalizedString(COSMETIC_LOCALIZE_TABLE, string.Empty);
    public static async void GetCosmeticTypeName(CosmeticAddInType cosmeticType, Action<string> resultCallback)
    {
        // The entry key is built by Utils.MergeString from the prefix and the enum's numeric
        // value, not its name, so table keys follow the enum's numbers.
        cosmeticLocalize.TableEntryReference = Utils.MergeString(COSMETIC_TYPE_NAME_FORMAT, ((int)cosmeticType).ToString());
        
        var localizedString = await cosmeticLocalize.GetLocalizedStringAsync();
        
        resultCallback?.Invoke(localizedString);
    }
    
    /// <summary>
    /// Same lookup for profile types; both enums share the prefix, so their numeric values index
    /// one table.
    /// </summary>
    public static async void GetCosmeticTypeName(CosmeticProfileType cosmeticType, Action<string> resultCallback)
    {
        cosmeticLocalize.TableEntryReference = Utils.MergeString(COSMETIC_TYPE_NAME_FORMAT, ((int)cosmeticType).ToString());
        
        var localizedString = await cosmeticLocalize.GetLocalizedStringAsync();
        
        resultCallback?.Invoke(localizedString);
    }
    
    public static CosmeticProfileType GetCosmeticProfileType(int cosmeticProfileTypeId)
    {
        // Ranges: below 10000 is Avatar, 20000 to 29999 AvatarFrame, 30000 to 39999 Emote;
        // anything else, such as 15000 or 40000, falls through to Avatar.
        if (cosmeticProfileTypeId < 10000)
        {
            return CosmeticProfileType.Avatar;
        }
        
        if (cosmeticProfileTypeId >= 20000 && cosmeticProfileTypeId < 30000)
        {
            return CosmeticProfileType.AvatarFrame;
        }
        
        if (cosmeticProfileTypeId >= 30000 && cosmeticProfileTypeId < 40000)
        {
            return CosmeticProfileType.Emote;
        }
        
        return CosmeticProfileType.Avatar;
    }

    private const string COSMETIC_PROFILE_SPRITE_FORMAT = "spr_{0}";
    public static async UniTask<Sprite> GetCosmeticProfileSprite(AddressableResourceCache resourceLoader, int cosmeticProfileTypeId)
    {
        // D5 pads to five digits, so 123 becomes spr_00123 while 20001 stays spr_20001.
        var resourceId = cosmeticProfileTypeId.ToString("D5");
        
        return await resourceLoader.GetAssetAsync<Sprite>(string.Format(COSMETIC_PROFILE_SPRITE_FORMAT, resourceId));
    }
}
