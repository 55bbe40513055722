using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Loads the sprites of the player's avatar and avatar frame, which are cosmetic profile items
/// with their sprites under the cosmetic profile keys.
/// </summary>
public static class AvatarLoadHelper
{
    private static readonly AddressableResourceCache resourceCache = new AddressableResourceCache();

    public static UniTask<Sprite> GetAvatarSprite(int avatarId)
    {
        return CosmeticUtils.GetCosmeticProfileSprite(resourceCache, avatarId);
    }

    public static UniTask<Sprite> GetAvatarFrameSprite(int avatarFrameId)
    {
        return CosmeticUtils.GetCosmeticProfileSprite(resourceCache, avatarFrameId);
    }
}
