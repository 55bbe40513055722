/*
 * Shows one inventory cosmetic reward inside the open-reward flow driven by OpenRewardItemBase.
 * SetupView looks up the cosmetic config for the parsed id, then applies its rarity to colors,
 * card background and animation choice. It also fills the type name and type image, and finally
 * awaits the icon sprite from the shared addressable cache. PlayFlowShowingItem starts the base
 * sound delay without awaiting it, then plays the rarity's animation for 2.5 seconds before
 * resetting it.
 */
using System;
using System.Collections.Generic;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using UnityEngine;
using TMPro;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using Quarito.ThetaDataAPI;

public class CosmeticAddinsOpenRewardItem : OpenRewardItemBase<InventoryItemData>
{
    /// <summary>
    /// Cosmetic UI
    /// </summary>
    [Header("Cosmetic UI")]
    [SerializeField] private List<CosmeticRarityGraphicColor> _listCosmeticGraphicColor;
    [SerializeField] private TextMeshProUGUI _txtCosmeticType;
    [SerializeField] private CosmeticTypeImageApplier _cosmeticTypeImgApplier;
    [SerializeField] private CosmeticRaritySpriteApplier _cosmeticCardBgSpriteApplier;
    [SerializeField] private Image _imgCosmetic;
    [SerializeField] private CosmeticConfigAsset _cosmeticConfigAsset;
    [SerializeField] private List<CosmeticAnimationControllerConfig> _listAnimationConfig;

    

    /// <summary>
    /// Chosen in SetupView by matching rarity and read later in PlayFlowShowingItem.
    /// </summary>
    private CosmeticAnimationControllerConfig _currentAnimationConfig;

    
    protected override void ResetView()
    {
        
    }

    protected override async UniTask SetupView()
    {
        if (!_cosmeticConfigAsset.TryGetCosmeticConfig(_currentData.type, out var cosmeticConfig))
        {
            CommonLog.LogError($"CosmeticOpenBoxHighlight SetUpUI Cannot find cosmetic config for cosmetic id {_currentData.type}");
            // SetupView completes normally here, so ShowItemReward still enables the UI and runs
            // the showing flow for this item.
            return;
        }
        
        _currentAnimationConfig = _listAnimationConfig.Find(x => x.cosmeticRarity == cosmeticConfig.CosmeticRarity);

        foreach (var graphic in _listCosmeticGraphicColor)
        {
            graphic.ApplyRarity(cosmeticConfig.CosmeticRarity);
        }
        
        // The name arrives through a callback, so the text may be set after this method continues.
        CosmeticUtils.GetCosmeticTypeName(cosmeticConfig.CosmeticType, typeName =>
        {
            _txtCosmeticType.text = typeName;
        });
        
        _cosmeticCardBgSpriteApplier.ApplyCosmeticRarity(cosmeticConfig.CosmeticRarity);
        _cosmeticTypeImgApplier.SetUpCosmeticType(cosmeticConfig.CosmeticType);

        // This is the only await in SetupView, so ShowItemReward enables the UI only after the
        // icon has loaded.
        var sprIcon = await _resourceCache.AddressableResourceCache.GetAssetAsync<Sprite>(cosmeticConfig.unitySideConfig.SprIcon);
        _imgCosmetic.sprite = sprIcon;
    }

    protected override async UniTask PlayFlowShowingItem()
    {
        base.PlayFlowShowingItem().Forget();
        
        // The implicit Unity object check treats both a missing and a destroyed controller as
        // false.
        if (!_currentAnimationConfig.animationController)
        {
            return;
        }
        
        _currentAnimationConfig.animationController.Play();
        // 2500 milliseconds, the time the animation is given before it is put back to its starting
        // state.
        await UniTask.Delay((int)(2500));
        _currentAnimationConfig.animationController.ResetToInitialState();
    }
}
