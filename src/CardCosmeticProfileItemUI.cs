/*
 * One display slot for a single cosmetic profile type, stored by the highlight and reward views in
 * their lists of slots. An owner compares GetCosmeticType with the reward's type, shows or hides
 * the slot's canvas group through SetActive, and awaits SetData, which looks up the sprite for the
 * cosmetic id in the shared addressable cache. ReleaseResource is empty here.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Quarito.ThetaDataAPI;

[Serializable]
public struct CardCosmeticProfileItemUI : CosmeticProfileBoxHighlightItem
{
    [SerializeField] private CosmeticProfileType cosmeticType;
    [SerializeField] private CanvasGroup canvasItemUI;
    [SerializeField] private Image imgCosmetic;
    [SerializeField] private AddressableResourceCacheSO resourceLoadSO;

    public CosmeticProfileType GetCosmeticType()
    {
        return cosmeticType;
    }

    public void ReleaseResource()
    {
    }

    public void SetActive(bool active)
    {
        if (active)
        {
            CanvasGroupUtils.Enable(canvasItemUI);
        }
        else
        {
            CanvasGroupUtils.Disable(canvasItemUI);
        }
    }

    public async UniTask SetData(CosmeticProfileItemOpenBox data)
    {
        // data.type holds the cosmetic id, not the profile type, and the sprite is assigned only
        // once the lookup completes.
        imgCosmetic.sprite = await CosmeticUtils.GetCosmeticProfileSprite(resourceLoadSO.AddressableResourceCache, data.type);
    }
}
