/*
 * Maps an ArenaType to a sprite asset reference by using the enum's integer value as an index into
 * the serialized array. An out-of-range index or a missing array is logged and returns null.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "TrophySpriteConfig", menuName = "Configs/TrophySpriteConfig")]
public class TrophySpriteConfig : ScriptableObject
{
    [SerializeField] private AssetReferenceT<Sprite>[] trophySpritesArr;

    public AssetReferenceT<Sprite> GetSpriteByRank(ArenaType arenaType)
    {
        try
        {
            int rank = (int) arenaType;
            return trophySpritesArr[rank];
        }
        catch (System.Exception e)
        {
            CommonLog.LogError("TrophySpriteConfig GetSpriteByRank is error: " + e.GetBaseException() + "\n" + e.StackTrace);
            return null;
        }
    }
}
