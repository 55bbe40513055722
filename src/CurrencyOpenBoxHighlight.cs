/*
 * Highlight popup for a currency reward. SetUpUI hides the canvas, casts data.type to CurrencyType
 * to find the currency's data and icon key, and loads the icon through Addressables. It then sets
 * the name and an "x"-prefixed whole-number quantity before reporting done. ShowItem shows the
 * canvas, plays the animation, waits 2.5 seconds, hides the canvas and invokes the callback.
 */
using UnityEngine;
using TMPro;
using System;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using Quarito;

public class CurrencyOpenBoxHighlight : ItemOpenBoxHighLightT<InventoryItemData>
{
    [SerializeField] private CanvasGroup _canvasUIHighlight;
    [SerializeField] private UnityEngine.UI.Image imgCurrency;
    [SerializeField] private TextMeshProUGUI txtCurrencyQuantity;
    [SerializeField] private TextMeshProUGUI txtCurrencyName;
    [SerializeField] private AnimationSequencerController _animationController;

    [Header("Config")]
    [SerializeField] private CurrencyIconSprConfig _currencyIconSprConfig;
    [SerializeField] private InventoryDataAsset _inventoryDataAsset;

    /// <summary>
    /// Holds the loaded icon so that it can be released before the next load replaces it.
    /// </summary>
    private AsyncOperationHandle<Sprite> _currencyIconAssetHandler;
    private Action _onDoneHighlight;

    public override async void ShowItem(Action onDoneHighlight)
    {
        base.ShowItem(onDoneHighlight);

        _onDoneHighlight = onDoneHighlight;
        CanvasGroupUtils.Enable(_canvasUIHighlight);
        _animationController.Play();
        // 2500 milliseconds; the canvas is hidden before onDoneHighlight runs.
        await UniTask.Delay((int)(2500));
        CanvasGroupUtils.Disable(_canvasUIHighlight);
        onDoneHighlight?.Invoke();
    }

    protected override async void SetUpUI(InventoryItemData data, Action onDoneSetUp)
    {
        CanvasGroupUtils.Disable(_canvasUIHighlight);
        var currencyDataAsset = _inventoryDataAsset.GetCurrencyItemDataAsset((CurrencyType)data.type);
            
        // Set up sprite icon
        var currencyIconAssetRef = _currencyIconSprConfig.GetCurrencyIconKey((CurrencyType)data.type);
        // A default handle is not valid, so the first call skips the release; later calls free the
        // previous icon, keeping at most one icon loaded by this view.
        if (_currencyIconAssetHandler.IsValid())
        {
            Addressables.Release(_currencyIconAssetHandler);
        }
        _currencyIconAssetHandler = Addressables.LoadAssetAsync<Sprite>(currencyIconAssetRef);
        var finalSprite = await _currencyIconAssetHandler;
        imgCurrency.sprite = finalSprite;

        // Set up currency name
        txtCurrencyName.text = currencyDataAsset.CurrencyName;

        // Set up currency quantity
        txtCurrencyQuantity.text = "x" + Quarito.Utils.FormatUnitFloatWithSpecificDigits(data.GetQuantity(), 0);
        
        // Runs only after the awaited icon load, so the caller sees a fully filled view.
        onDoneSetUp?.Invoke();
    }
}
