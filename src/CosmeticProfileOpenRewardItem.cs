/*
 * Shows one cosmetic profile reward inside the open-reward flow of OpenRewardItemBase. SetupView
 * enables only the slots whose type matches the reward and collects their SetData tasks. It
 * applies rarity colors, background, type name, type image and the rarity's animation config, then
 * returns a task that finishes when every collected load has finished. PlayFlowShowingItem starts
 * the base sound delay, plays the animation when one exists, waits 2.7 seconds, resets it and
 * releases the active slot.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;
using Quarito.ThetaDataAPI;

public class CosmeticProfileOpenRewardItem : OpenRewardItemBase<CosmeticProfileItemOpenBox>
{
    [SerializeField] private List<CosmeticRarityGraphicColor> _listCosmeticGraphicColor;
    [SerializeField] private CosmeticRaritySpriteApplier _cosmeticCardBgSpriteApplier;
    [SerializeField] private TextMeshProUGUI _txtCosmeticTypeName;
    [SerializeField] private CosmeticProfileTypeImgApplier _imgCosmeticType;
    [SerializeField]
    private List<CosmeticAnimationControllerConfig> _listAnimationConfig;
    
    [SerializeReference]
    private List<CosmeticProfileBoxHighlightItem> _listUISetup = new List<CosmeticProfileBoxHighlightItem>();

    /// <summary>
    /// Filled by SetupView and emptied by ResetView, which ShowItemReward calls first, so tasks
    /// from an earlier reward are not awaited again.
    /// </summary>
    private List<UniTask> _tasksToWait = new List<UniTask>(5);

    private CosmeticAnimationControllerConfig _currentAnimationConfig;

    private CosmeticProfileBoxHighlightItem _currentUIItem;

    protected override void ResetView()
    {
        _tasksToWait.Clear();
    }

    protected override UniTask SetupView()
    {
        // Cleared so that when no slot matches this reward, the null-conditional release later
        // does nothing instead of releasing an earlier slot.
        _currentUIItem = null;
        foreach (var uiItem in _listUISetup)
        {
            if(uiItem.GetCosmeticType() != _currentData.CosmeticType)
            {
                uiItem.SetActive(false);
                continue;
            }
            _currentUIItem = uiItem;
            uiItem.SetActive(true);
            // The load is collected rather than awaited here, so several matching slots load at
            // the same time.
            _tasksToWait.Add(uiItem.SetData(_currentData));
        }

        foreach (var graphic in _listCosmeticGraphicColor)
        {
            graphic.ApplyRarity(_currentData.Rarity);
        }
        
        _cosmeticCardBgSpriteApplier.ApplyCosmeticRarity(_currentData.Rarity);
        
        CosmeticUtils.GetCosmeticTypeName(_currentData.CosmeticType, 
            name =>
            {
                _txtCosmeticTypeName.text = name;
            });
        
        // If no rarity config matches, the animation is skipped in PlayFlowShowingItem.
        _currentAnimationConfig = _listAnimationConfig.Find(elem => elem.cosmeticRarity == _currentData.Rarity);
        _imgCosmeticType.ApplyCosmeticTypeSprite(_currentData.CosmeticType);

        // ShowItemReward awaits this before EnableUI, so the card appears only after the slot
        // sprites are set.
        return UniTask.WhenAll(_tasksToWait);
    }

    protected override async UniTask PlayFlowShowingItem()
    {
        base.PlayFlowShowingItem().Forget();
        // Evaluated once so that the reset after the delay only happens when Play was called.
        bool hasAnimation = _currentAnimationConfig.animationController != null;
        if (hasAnimation) _currentAnimationConfig.animationController.Play();

        await UniTask.Delay(2700);
        if (hasAnimation) _currentAnimationConfig.animationController.ResetToInitialState();
        _currentUIItem?.ReleaseResource();
    }
}
