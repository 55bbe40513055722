/*
 * Highlight popup for a cosmetic profile reward, filled from the JSON data that
 * ItemOpenBoxHighLightT parses. SetUpUI hides the canvas and enables only the slots whose type
 * matches the reward, starting each one's sprite load. It then applies rarity colors and the
 * background, fills the type name and image, picks the rarity's animation and reports done.
 * ShowItem later shows the canvas and plays that animation for 2.7 seconds. After calling
 * onDoneHighlight it resets the animation, hides the canvas and releases the active slot.
 */
using System;
using System.Collections.Generic;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using TMPro;
using UnityEngine;
using Quarito;
using static DG.Tweening.DOTween;

public class CosmeticProfileOpenBoxHighlight : ItemOpenBoxHighLightT<CosmeticProfileItemOpenBox>
{
    [SerializeField] private CanvasGroup _canvasHighlightUI;
    
    /// <summary>
    /// SerializeReference is needed because the list holds interface-typed values, such as the
    /// CardCosmeticProfileItemUI struct.
    /// </summary>
    [SerializeReference] private List<CosmeticProfileBoxHighlightItem> listUISetup = new List<CosmeticProfileBoxHighlightItem>();

    [SerializeField] private List<CosmeticRarityGraphicColor> _listCosmeticGraphicColor;
    [SerializeField] private CosmeticRaritySpriteApplier _cosmeticCardBgSpriteApplier;
    [SerializeField] private TextMeshProUGUI txtCosmeticTypeName;
    [SerializeField] private CosmeticProfileTypeImgApplier imgCosmeticType;
    
    [SerializeField]
    private List<CosmeticAnimationControllerConfig> listAnimationConfig;
    private CosmeticAnimationControllerConfig _currentAnimationConfig;

    private CosmeticProfileBoxHighlightItem _currentUIItem;

    protected override void SetUpUI(CosmeticProfileItemOpenBox data, Action onDoneSetUp)
    {
        CanvasGroupUtils.Disable(_canvasHighlightUI);

        // Each slot whose type matches is shown; if several match, the last one becomes
        // _currentUIItem and is the only one released after showing.
        foreach (var uiItem in listUISetup)
        {
            if(uiItem.GetCosmeticType() != data.CosmeticType)
            {
                uiItem.SetActive(false);
                continue;
            }
            _currentUIItem = uiItem;
            uiItem.SetActive(true);
            uiItem.SetData(data);
        }

        foreach (var graphic in _listCosmeticGraphicColor)
        {
            graphic.ApplyRarity(data.Rarity);
        }
        _cosmeticCardBgSpriteApplier.ApplyCosmeticRarity(data.Rarity);
        CosmeticUtils.GetCosmeticTypeName(data.CosmeticType, 
            name =>
            {
                txtCosmeticTypeName.text = name;
            });
        
        _currentAnimationConfig = listAnimationConfig.Find(elem => elem.cosmeticRarity == data.Rarity);

        imgCosmeticType.ApplyCosmeticTypeSprite(data.CosmeticType);

        onDoneSetUp?.Invoke();
    }

    /// <summary>
    /// Passing null to the base means it only schedules the configured sound, not a completion
    /// callback.
    /// </summary>
    public override async void ShowItem(Action onDoneHighlight)
    {
        base.ShowItem(null);

        CanvasGroupUtils.Enable(_canvasHighlightUI);
        _currentAnimationConfig.animationController.Play();

        // onDoneHighlight runs before the animation is reset and the canvas is hidden, so the
        // caller is notified at the end of the 2.7 second wait.
        await UniTask.Delay(2700);
        onDoneHighlight?.Invoke();
        _currentAnimationConfig.animationController.ResetToInitialState();
        CanvasGroupUtils.Disable(_canvasHighlightUI);
        _currentUIItem.ReleaseResource();
    }
}
