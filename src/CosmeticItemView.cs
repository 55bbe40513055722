/*
 * Shows one cosmetic inside a grid cell. The button forwards clicks to OnClick, which the adapter
 * reassigns on each bind. ShowCosmetic looks up the config, fires the rarity event and then loads
 * the icon. SetSelectedFrame toggles the highlight.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CosmeticItemView : MonoBehaviour
{
    [SerializeField] private CosmeticConfigAsset cosmeticConfigAsset;
    [SerializeField] private UnityEvent<CosmeticRarity> eventApplyCosmeticRarity;
    
    [SerializeField] private Image imgCosmetic;
    [SerializeField] private Image imgSelectedFrame;
    [SerializeField] private Button btnSelect;
    [SerializeField] private AddressableResourceCacheSO addressableResourceLoaderSO;
    
    public System.Action OnClick;
    private CosmeticConfig currentCosmeticConfig;
    private int showCosmeticVersion;
    private void Awake()
    {
        btnSelect.onClick.AddListener(OnClickSelect);
    }

    public void OnClickSelect()
    {
        OnClick?.Invoke();
    }

    /// <summary>
    /// async void: nothing awaits it, so the sprite lands after the call returns. If the cell is
    /// recycled meanwhile, the result of an earlier, slower load is discarded.
    /// </summary>
    public async void ShowCosmetic(int cosmeticId)
    {
        // The counter is bumped before the lookup, so even a call with an unknown id voids any
        // load still pending.
        var version = ++showCosmeticVersion;
        if (!cosmeticConfigAsset.TryGetCosmeticConfig(cosmeticId, out var cosmeticConfig))
        {
            // An unknown id clears the icon, and the rarity event is not fired.
            ShowNullData();
            return;
        }
        currentCosmeticConfig = cosmeticConfig;
        // Fired before the sprite load, so rarity visuals update at once while the icon may still
        // be loading.
        eventApplyCosmeticRarity?.Invoke(cosmeticConfig.serverConfig.rarity);
        var sprite = await addressableResourceLoaderSO.AddressableResourceCache.GetAssetAsync<Sprite>(cosmeticConfig.unitySideConfig.SprIcon);
        if (version != showCosmeticVersion) return;
        imgCosmetic.sprite = sprite;
    }

    public void SetSelectedFrame(bool active)
    {
        imgSelectedFrame.enabled = active;
    }
    
    private void ShowNullData()
    {
        imgCosmetic.sprite = null;
    }
}
