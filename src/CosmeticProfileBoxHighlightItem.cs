using Cysharp.Threading.Tasks;
using Quarito.ThetaDataAPI;

/// <summary>
/// One card layout of a profile cosmetic reward (avatar, frame, emote …): shown for rewards of
/// its type, filled with the reward's art and letting it go afterwards.
/// </summary>
public interface CosmeticProfileBoxHighlightItem
{
    CosmeticProfileType GetCosmeticType();
    void SetActive(bool active);
    UniTask SetData(CosmeticProfileItemOpenBox data);
    void ReleaseResource();
}
