/*
 * Shows one currency reward. SetupView casts the item's type to CurrencyType, takes the name data
 * from the inventory asset and the icon key from the icon config, loads the sprite through the
 * resource cache and fills the two texts. PlayFlowShowingItem then plays the sequencer animation
 * and holds the reward flow for a fixed time.
 */
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using Quarito;

public class CurrencyOpenRewardItem : OpenRewardItemBase<InventoryItemData>
{
    [SerializeField] private Image imgCurrency;
    [SerializeField] private TMPro.TextMeshProUGUI txtCurrencyQuantity;
    [SerializeField] private TMPro.TextMeshProUGUI txtCurrencyName;

    [SerializeField] private AnimationSequencerController _animationController;

    [Header("Config")] [SerializeField] private CurrencyIconSprConfig _currencyIconSprConfig;
    [SerializeField] private InventoryDataAsset _inventoryDataAsset;

    protected override void ResetView()
    {
    }

    protected override async UniTask SetupView()
    {
        // The same cast value is the key for both lookups, so a type missing from either asset
        // affects the name or the icon for this currency.
        var currencyDataAsset = _inventoryDataAsset.GetCurrencyItemDataAsset((CurrencyType)_currentData.type);
        var iconAssetReference = _currencyIconSprConfig.GetCurrencyIconKey((CurrencyType)_currentData.type);

        // The sprite load is awaited, so the texts below are set only after the icon has loaded.
        imgCurrency.sprite =
            await _resourceCache.AddressableResourceCache.GetAssetAsync<Sprite>(iconAssetReference);

        txtCurrencyName.text = currencyDataAsset.CurrencyName;
        txtCurrencyQuantity.text = "x" + Utils.FormatUnitFloatWithSpecificDigits(_currentData.GetQuantity());
    }

    protected override async UniTask PlayFlowShowingItem()
    {
        // The base flow is started without being awaited, so it runs alongside this item's
        // animation. The caller is released after 2500 ms (UniTask.Delay counts milliseconds),
        // whether or not the animation has finished.
        base.PlayFlowShowingItem().Forget();
        _animationController.Play();
        await UniTask.Delay(2500);
    }
}
