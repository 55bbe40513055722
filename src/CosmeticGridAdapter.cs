/*
 * Lists the owned cosmetics of one type in a recycled grid and tracks which entry is selected.
 * RetrieveData expands each owned item into one entry per unit of quantity. It then selects and
 * announces the first entry through the change event, and either fills the data helper or switches
 * to the empty-state view. UpdateCellViewsHolder binds each visible cell to its entry and click
 * handler. A click updates the selection, raises the event again and repaints the frames of the
 * visible cells. Data exists only once Start has run, so filling the grid needs Start to have
 * happened first.
 */
using System.Collections.Generic;
using BrunoMikoski.AnimationSequencer;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using Quarito;

public class CosmeticGridAdapter : GridAdapter<GridParams, CosmeticGridItemViewsHolder>
{
    #region Config fields
    [Header("COSMETIC")]
    [SerializeField] private CosmeticConfigAsset cosmeticConfigAsset;
    [SerializeField] private GameEventChangeCosmeticSO cosmeticChangeEvent;
    [SerializeField] private CosmeticDataAsset cosmeticDataAsset;

    [SerializeField] private List<GameObject> listGOEmpty;
    [SerializeField] private List<GameObject> listGOContent;
    [SerializeField] private TMPro.TextMeshProUGUI txtEmpty;
    [SerializeField] private CosmeticTypeImageApplier imgEmptyCosmeticType;
    #endregion
    
    //state
    private CosmeticGridItemData selectedItemData;

    public SimpleDataHelper<CosmeticGridItemData> Data { get; private set; }

    public CosmeticGridItemData SelectedItemData => selectedItemData;

#region OSA implementation
    // Important: Only after Start() was called (not in Awake()!), the list can be manipulated
    protected override void Start()
    {
        // Init the data helper
        Data = new SimpleDataHelper<CosmeticGridItemData>(this);
        base.Start();
    }

    //misc
    [ContextMenu("RefreshUI")]
    public void RefreshUI()
    {
        Refresh(false, false);
        ForceRebuildLayoutNow();
    }

    // This is the bridge UI <-> Model. This is called by the scroll view when a cell's content panel was shown/recycled (is visible),
    // and from Refresh(), too.
    protected override void UpdateCellViewsHolder(CosmeticGridItemViewsHolder newOrRecycled)
    {
        var model = Data[newOrRecycled.ItemIndex];
        // The lambda captures this model, and each rebind of a recycled holder replaces OnClick,
        // so a click reports the entry the cell shows now.
        newOrRecycled.cosmeticItemView.OnClick = () =>
        {
            OnAnItemSelect(model);
        };
        // Needs selectedItemData set; RetrieveData picks it before filling Data, so the first
        // paint already frames entry 0.
        newOrRecycled.Repaint(model, selectedItemData.cosmeticItemIdx);
    }

    /// <summary>
    /// Reused buffer, cleared on each RetrieveData; its contents are copied out with ToArray before
    /// they reach the data helper.
    /// </summary>
    private List<CosmeticGridItemData> allItemData = new List<CosmeticGridItemData>(20);

#endregion
    
    /// <summary>
    /// Only visible cells are repainted here; cells scrolled in later get their frame from
    /// UpdateCellViewsHolder, which reads the new selectedItemData.
    /// </summary>
    private void OnAnItemSelect(CosmeticGridItemData selected)
    {
        selectedItemData = selected;
        NotifySelectItem(selectedItemData.cosmeticId);
        foreach (var cellGroupViewsHolder in _VisibleItems)
        {
            foreach (var cellViewsHolder in cellGroupViewsHolder.ContainingCellViewsHolders)
            {
                var cosmeticItemView = ((CosmeticGridItemViewsHolder)cellViewsHolder).cosmeticItemView;
                if(cosmeticItemView == null) continue;
                // A cell that has not been painted yet is skipped; the cells after it still get
                // their frame.
                if(cellViewsHolder.currentItemData == null) continue;
                // Matching on cosmeticItemIdx, not cosmeticId, frames only the clicked copy when
                // the same cosmetic appears several times.
                cosmeticItemView.SetSelectedFrame(cellViewsHolder.currentItemData.cosmeticItemIdx == selected.cosmeticItemIdx);
            }
        }
    }
    
    private void NotifySelectItem(int cosmeticId)
    {
        // An id with no config raises nothing, so listeners keep the previous cosmetic.
        if (cosmeticConfigAsset.TryGetCosmeticConfig(cosmeticId, out var cosmeticConfig))
        {
            cosmeticChangeEvent.Raise(new ChangeCosmeticArgs
            {
                cosmeticType = cosmeticConfig.unitySideConfig.CosmeticType,
                newCosmeticId = cosmeticId,
            });
        }
    }
    
    public void RetrieveData(CosmeticAddInType cosmetiType)
    {
        allItemData.Clear();
        
        var filter = cosmeticDataAsset.QueryCosmeticItemWithFilter(item => item.CosmeticConfig.CosmeticType == cosmetiType && item.GetQuantity() > 0);
        var cosmeticViewIdx = 0;
        // Example: item A with quantity 2, then B with quantity 1, give entries (A,0), (A,1),
        // (B,2); the index keeps counting across items, so each entry's index is unique.
        filter.ForEach(item =>
        {
            for (int i = 0; i < item.GetQuantity(); i++)
            {
                allItemData.Add(new CosmeticGridItemData
                {
                    cosmeticId = item.CosmeticId,
                    cosmeticItemIdx = cosmeticViewIdx++,
                });
            }
        });

        if (allItemData.Count > 0)
        {
            // The first entry becomes the selection and is announced before the grid is filled.
            selectedItemData = allItemData[0];
            NotifySelectItem(selectedItemData.cosmeticId);
            OnDataRetrieved(allItemData.ToArray());
            return;
        }
        ShowUIEmpty(cosmetiType);
    }

    private const string TEXT_DONT_HAVE_COSMETIC_FORMAT = "You don't have any <color=#0033FF>{0}</color>."; 
    private void ShowUIEmpty(CosmeticAddInType cosmeticType)
    {
        Content.gameObject.SetActive(false);
        listGOContent.ForEach(elem => elem.SetActive(false));
        listGOEmpty.ForEach(elem => elem.SetActive(true));
        // The message text is set later, when the localized name arrives through the callback,
        // after this method has returned.
        CosmeticUtils.GetCosmeticTypeName(cosmeticType, typeName =>
        {
            txtEmpty.text = string.Format(TEXT_DONT_HAVE_COSMETIC_FORMAT, typeName);
        });
        imgEmptyCosmeticType.SetUpCosmeticType(cosmeticType);
    }

    private void OnDataRetrieved(CosmeticGridItemData[] newItems)
    {
        Content.gameObject.SetActive(true);
        listGOContent.ForEach(elem => elem.SetActive(true));
        listGOEmpty.ForEach(elem => elem.SetActive(false));
        // The helper's list is replaced wholesale, then NotifyListChangedExternally tells the
        // adapter to rebuild from it.
        Data.List.Clear();
        Data.List.AddRange(newItems);
        Data.NotifyListChangedExternally();
    }
}
