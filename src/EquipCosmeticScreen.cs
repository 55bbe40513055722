/*
 * A screen that previews a minion with one kind of cosmetic, lists the cosmetics of that kind, and
 * lets the player evolve the minion by spending the selected cosmetic item plus currency. SetUp
 * seeds the preview with the minion's current cosmetics for the auto-apply types, spawns the
 * minion model and fills the grid once the grid is ready. HandleChangeCosmetic records the
 * selected cosmetic id, which the evolve button, the confirm popup and the server call all read
 * afterwards. After a successful server call it updates the item count, the currency and the
 * minion data locally, raises OnEquipCosmetic and pops itself.
 */
using System;
using System.Collections.Generic;
using BrunoMikoski.AnimationSequencer;
using DG.Tweening;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Shared;
using Quarito;
using Quarito.ThetaDataAPI;

public class EquipCosmeticScreen : UnityScreenNavigator.Runtime.Core.Screen.Screen
{
    /// <summary>
    /// Raised only after a successful evolve, with the cosmetic type and id that were just applied.
    /// </summary>
    public Action<CosmeticAddInType, int> OnEquipCosmetic;
    [SerializeField]
    private CosmeticGridAdapter cosmeticGridAdapter;

    [SerializeField]
    private MinionUIInstantiator minionUISpawner;

    [SerializeField]
    private MinionDataAsset minionDataAsset;

    [SerializeField]
    private TextMeshProUGUI txtTitle;

    [SerializeField]
    private TextMeshProUGUI txtListCosmeticTitle;

    [SerializeField]
    private TextMeshProUGUI txtCosmeticName;

    [SerializeField]
    private CosmeticConfigAsset cosmeticConfigAsset;

    [SerializeField]
    private EvolveMinionButtonControl evolveButtonControl;
    
    [SerializeField]
    private CosmeticUsingDataSO previewCosmeticContainer;
    
    [SerializeField]
    private List<CosmeticAddInType> listCosmeticTypeAutoApply;

    [SerializeField]
    private CosmeticDataAsset cosmeticDataAsset;

    [SerializeField]
    private CurrencyItemDataAsset currencyUseForEvolve;
    
    [SerializeField]
    private SkinConfig skinConfigAsset;

    [SerializeField]
    private PopupConfirmEvolveMinion popupConfirmEvolve;

    /// <summary>
    /// Set only by SetMinionId, and only when the data passed in is not empty.
    /// </summary>
    private MinionDataModel currentMinionData;
    /// <summary>
    /// Stays 0 until HandleChangeCosmetic runs; the evolve path looks it up again at each step.
    /// </summary>
    private int currentCosmeticId;     
    CosmeticAddInType _currentCosmeticAddInType;

    protected override void Awake()
    {
        // Added here and removed in OnDestroy, so a destroyed screen no longer gets evolve clicks.
        evolveButtonControl.OnClickEvolveCallback += OnClickEvovleButton;
    }

    protected override void OnDestroy()
    {
        evolveButtonControl.OnClickEvolveCallback -= OnClickEvovleButton;
        minionUISpawner.DespawnModel();
        base.OnDestroy();
    }

    public void SetUp(MinionDataModel minionData, CosmeticAddInType cosmeticType)
    {
        _currentCosmeticAddInType = cosmeticType;
        CosmeticData cosmeticUsing = new();
        // Only the types in listCosmeticTypeAutoApply are copied from the minion; every other type
        // keeps CosmeticData's default.
        listCosmeticTypeAutoApply.ForEach(a => cosmeticUsing.SetCosmeticID(a, minionData.CosmeticUsing.GetCosmeticID(a)));
        previewCosmeticContainer.ApplyDataWithoutNotify(cosmeticUsing);
        // Both calls are async void, so SetUp returns before the model is shown or the grid is
        // filled. _currentCosmeticAddInType must already be set because SetMinionId reads it after
        // its await.
        SetMinionId(minionData);
        SetCosmeticType(cosmeticType);
    }

    async public void ShowCosmeticDetail()
    {
        var screen = ScreenContainer.Find("Main_Container");
        var cosmeticDetailOption = new WindowOption("cosmetic_detail", true);
        // The push is not awaited; the code awaits WindowCreated instead to get the created screen
        // instance.
        screen.Push(cosmeticDetailOption).Forget();
        var detailScreen = await cosmeticDetailOption.WindowCreated.WaitAsync() as CosmeticDetailScreen;
        detailScreen.GetComponent<CosmeticDetailScreen>().SetData(currentMinionData.SkinId, currentCosmeticId);
    }

    private async void SetMinionId(MinionDataModel minionData)
    {
        // Empty data returns early, leaving any earlier minion and model in place.
        if (minionData.IsEmpty())
        {
            return;
        }

        currentMinionData = minionData;
        await minionUISpawner.ShowMinion(currentMinionData.SkinId);
        // Tells the spawned preview which cosmetic type is shown; PreviewSelectBackblingController
        // checks this marker before it plays its animation.
        if (minionUISpawner.MenuHomeSkinControl.TryGetComponent(out PreviewCosmeticAddInType previewCosmetic))
        {
            previewCosmetic.cosmeticAddinType = _currentCosmeticAddInType;
        }
    }

    private async void SetCosmeticType(CosmeticAddInType cosmeticType)
    {
        // The titles are filled when the name callback runs, which may be before or after the grid
        // is filled.
        CosmeticUtils.GetCosmeticTypeName(cosmeticType, (name) =>
        {
            txtTitle.text = name;
            txtListCosmeticTitle.text = name;
        });
        // Checks every frame until the adapter reports it is initialized, so RetrieveData never
        // runs on an uninitialized grid.
        await UniTask.WaitUntil(() => cosmeticGridAdapter.IsInitialized);
        cosmeticGridAdapter.RetrieveData(cosmeticType);
    }

    public void CloseScreen()
    {
        ScreenContainer.Find("Main_Container").Pop(true);
    }

    public void HandleChangeCosmetic(ChangeCosmeticArgs eventData)
    {
        // The id is stored even when no config exists, so later evolve attempts look it up again
        // and stop.
        currentCosmeticId = eventData.newCosmeticId;
        if (!cosmeticConfigAsset.TryGetCosmeticConfig(eventData.newCosmeticId, out var config))
        {
            txtCosmeticName.text = string.Empty;
            return;
        }

        txtCosmeticName.text = config.serverConfig.cosmeticName;
        // The button state is recomputed for each selection, because the level rule depends on the
        // cosmetic type.
        evolveButtonControl.SetUp(currentMinionData, config.CosmeticType);
    }

    private void OnClickEvovleButton()
    {
        // The price comes from the minion's rarity and its current level; HandleEvolveMinion
        // recomputes it from the same inputs.
        int evolvePrice = skinConfigAsset.CalculateEvolveMinionCost(currentMinionData.SkinRarity, currentMinionData.Level);
        if (!cosmeticConfigAsset.TryGetCosmeticConfig(currentCosmeticId, out var config))
        {
            return;
        }
        
        // Next level is the current level plus one, e.g. 4 gives 5. Confirming runs
        // HandleEvolveMinion.
        popupConfirmEvolve.SetData(config, evolvePrice, currentMinionData.Level + 1, HandleEvolveMinion);
        popupConfirmEvolve.ShowPopup();
    }

    public void HandleEvolveMinion()
    {
        ThetaDataAPI.EvolveMinionWithCosmetic(currentMinionData, currentCosmeticId, (result =>
        {
            // Without a config after a server success, nothing local is changed and the screen
            // stays open.
            if (!cosmeticConfigAsset.TryGetCosmeticConfig(currentCosmeticId, out var config))
            {
                return;
            }
            // Local bookkeeping after success: one item of the cosmetic is used up and the evolve
            // cost, recomputed as in OnClickEvovleButton, is taken from the currency.
            cosmeticDataAsset.ChangeQuantityCosmeticItem(currentCosmeticId, -1);
            int evolveCost = skinConfigAsset.CalculateEvolveMinionCost(currentMinionData.SkinRarity, currentMinionData.Level);
            currencyUseForEvolve.TryChangeValue(-evolveCost);
            var type = config.unitySideConfig.CosmeticType;
            minionDataAsset.EvolveCosmeticForMinion(currentMinionData.Id, type, currentCosmeticId);
            OnEquipCosmetic?.Invoke(config.unitySideConfig.CosmeticType, currentCosmeticId);
            CloseScreen();
        }), error =>
        {
            // Failure is only logged; no local data changes and the screen stays open.
            CommonLog.Log("EvolveMinionWithCosmetic fail with code " + error.Code);
        });
    }

    public void OnClickGoToShop()
    {
    }
}
