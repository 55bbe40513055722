/*
 * Shows one cosmetic slot of a minion as a card in one of three states: locked, empty, or filled
 * with the equipped cosmetic's icon and names. ShowCosmetic stores the click callback and slot
 * type, writes the unlock text, and picks the state by comparing the minion level with the slot's
 * required level. The filled state loads the icon sprite through Addressables and keeps the latest
 * handle, so it can be released on the next load or on destroy. OnClickCard reports the slot type
 * given to the last ShowCosmetic call.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;
using TMPro;

public class CosmeticCardView : MonoBehaviour
{
    [SerializeField] private CosmeticConfigAsset cosmeticConfigAsset;

    [SerializeField] private List<TextMeshProUGUI> listTxtUnlockAtLvl;

    /// <summary>
    /// Raised at the start of each ShowCosmetic with the slot type, before any state is chosen.
    /// </summary>
    [SerializeField] UnityEvent<CosmeticAddInType> SetUpForCosmeticType;

    [Header("Lock")]
    [Space(12)]
    [SerializeField] private CanvasGroup canvasLock;

    [Header("Empty")]
    [Space(12)]
    [SerializeField] private CanvasGroup canvasCurrentLevelSlot;

    [SerializeField] private GameObject fxSlash;

    [Header("Info")]
    [Space(12)]
    [SerializeField] private CanvasGroup canvasInfo;

    [SerializeField] private Image imgCosmeticIcon;
    [SerializeField] private TextMeshProUGUI txtCosmeticName;
    [SerializeField] private TextMeshProUGUI txtCosmeticTypeName;
    
    /// <summary>
    /// Filled with the slot's required hero level; for example, 10 gives "Unlock this slot at Level
    /// 10".
    /// </summary>
    private const string TXT_UNLOCK_AT_LEVEL_FORMAT = "Unlock this slot at Level {0}";

    private System.Action<CosmeticAddInType> OnClickCardViewCallback;
    /// <summary>
    /// Handle of the most recent icon load; each call compares against it after awaiting so that
    /// results of older loads are dropped.
    /// </summary>
    private AsyncOperationHandle<Sprite> iconOperationHandle;

    private MinionDataModel currentMinionData;
    private CosmeticAddInType currentCosmeticType;
    public void ShowCosmetic(MinionDataModel minionData, CosmeticAddInType cosmeticType
        , System.Action<CosmeticAddInType> onClickCardViewCallback)
    {
        this.OnClickCardViewCallback = onClickCardViewCallback;
        this.SetUpForCosmeticType?.Invoke(cosmeticType);
        this.currentCosmeticType = cosmeticType;

        var cosmeticTypeLevelConfig = cosmeticConfigAsset.GetCosmeticTypeLevelConfig(cosmeticType);
        currentMinionData = minionData;
        
        int heroLevelRequired = cosmeticTypeLevelConfig.heroLevelRequired;
        string strLvl = string.Format(TXT_UNLOCK_AT_LEVEL_FORMAT, cosmeticTypeLevelConfig.heroLevelRequired);
        
        // Every unlock label gets the same text, whatever state is shown next.
        this.listTxtUnlockAtLvl?.ForEach((txt) => txt.text = strLvl);
        
        // With a requirement of 5, level 4 locks the card, level 5 shows an empty slot, and level
        // 6 looks up the equipped cosmetic id.
        if (minionData.Level < heroLevelRequired)
        {
            this.LockCosmetic();
        }
        else if (minionData.Level == heroLevelRequired)
        {
            this.ShowEmptySlot();
        }
        else
        {
            // A minion above the required level with no cosmetic id for this type falls back to
            // the empty look.
            if (minionData.TryGetCosmeticUsingId(cosmeticType, out var cosmeticId) == false)
            {
                this.ShowErrorSlot();
                return;
            }

            this.showCosmeticData(cosmeticId);
        }
    }

    /// <summary>
    /// Empty state: only the current-level panel is visible and the slash effect is turned on.
    /// </summary>
    private void ShowEmptySlot()
    {
        CanvasGroupUtils.Disable(canvasLock);
        CanvasGroupUtils.Enable(canvasCurrentLevelSlot);
        CanvasGroupUtils.Disable(canvasInfo);

        if (fxSlash)
        {
            fxSlash?.SetActive(true);
        }
    }

    /// <summary>
    /// Lock state: only the lock panel is visible and the slash effect is hidden.
    /// </summary>
    private void LockCosmetic()
    {
        CanvasGroupUtils.Enable(canvasLock);
        CanvasGroupUtils.Disable(canvasCurrentLevelSlot);
        CanvasGroupUtils.Disable(canvasInfo);

        if (fxSlash)
        {
            fxSlash.SetActive(false);
        }
    }

    /// <summary>
    /// Errors reuse the empty-slot visuals, so the two states look the same on screen.
    /// </summary>
    private void ShowErrorSlot()
    {
        this.ShowEmptySlot();
    }

    /// <summary>
    /// Switches to the info panel before the config check, so a missing config ends in the empty
    /// look that ShowErrorSlot sets.
    /// </summary>
    public async void showCosmeticData(int cosmeticId)
    {
        CanvasGroupUtils.Disable(canvasLock);
        CanvasGroupUtils.Disable(canvasCurrentLevelSlot);
        CanvasGroupUtils.Enable(canvasInfo);

        if (fxSlash)
        {
            fxSlash.SetActive(false);
        }
        
        if (!cosmeticConfigAsset.TryGetCosmeticConfig(cosmeticId, out var cosmeticConfig))
        {
            this.ShowErrorSlot();
            return;
        }
        
        // Releases the previous finished icon handle before starting a new load, so repeated calls do not
        // hold several sprites; a pending one is released by its own call once it ends.
        if (this.iconOperationHandle.IsValid() && this.iconOperationHandle.IsDone)
        {
            Addressables.Release(iconOperationHandle);
        }

        var handle = Addressables.LoadAssetAsync<Sprite>(cosmeticConfig.unitySideConfig.SprIcon);
        iconOperationHandle = handle;
        // Only the latest call on a living card applies its icon; others release their handle.
        var icon = await handle;
        if (this == null || !handle.Equals(iconOperationHandle))
        {
            Addressables.Release(handle);
            return;
        }

        imgCosmeticIcon.sprite = icon;

        if (txtCosmeticName)
        {
            txtCosmeticName.text = cosmeticConfig.serverConfig.cosmeticName;
        }

        if (txtCosmeticTypeName)
        {
            // The type name arrives through a callback, so this label may be set after the method
            // has returned.
            CosmeticUtils.GetCosmeticTypeName(cosmeticConfig.unitySideConfig.CosmeticType, (name) => txtCosmeticTypeName.text = name);
        }
    }

    /// <summary>
    /// Releases the last finished icon handle when the card is destroyed; a pending one is released by its load.
    /// </summary>
    private void OnDestroy()
    {
        if (this.iconOperationHandle.IsValid() && this.iconOperationHandle.IsDone)
        {
            Addressables.Release(iconOperationHandle);
        }
    }

    public void OnClickCard()
    {
        // Sends the slot type from the last ShowCosmetic; nothing happens before a callback has
        // been set.
        this.OnClickCardViewCallback?.Invoke(this.currentCosmeticType);
    }
}
