/*
 * Pairs a grid cell with its entry: the per-copy index and the cosmetic id. Repaint keeps the
 * entry in currentItemData, which the adapter reads when it redraws selection frames without a
 * full repaint.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;

public class CosmeticGridItemData
{
    public int cosmeticItemIdx;
    public int cosmeticId;
}

public class CosmeticGridItemViewsHolder : CellViewsHolder
{
    public CosmeticItemView cosmeticItemView;
    public CosmeticGridItemData currentItemData;
    public override void CollectViews()
    {
        base.CollectViews();

        cosmeticItemView = views.GetComponent<CosmeticItemView>();
    }

    public void Repaint(CosmeticGridItemData cosmeticGridItemData, int selectedItemIdx)
    {
        currentItemData = cosmeticGridItemData;
        cosmeticItemView.ShowCosmetic(cosmeticGridItemData.cosmeticId);
        cosmeticItemView.SetSelectedFrame(cosmeticGridItemData.cosmeticItemIdx == selectedItemIdx);
    }

}
