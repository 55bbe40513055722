/*
 * Chooses the highlight view for a reward's item kind from a serialized list and sets it up with
 * the reward's data. It then shows that view and forwards its completion to the caller's callback.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Quarito.ThetaDataAPI;

[Obsolete("JohnDoe has changed the flow here, this class here do not update yet")]
public sealed class ItemHighlightController: MonoBehaviour
{
    [SerializeField] private CanvasGroup _canvasGroupItemController;
    [Serializable]
    public struct ItemHighlightTypeConfig
    {
        public InventoryItemType itemType;
        public ItemOpenBoxHighLight uiHighlight;
    }
    
    [SerializeField] private List<ItemHighlightTypeConfig> listUIHighlightConfig;

    private bool _isDoneSetUp;
    private ItemOpenBoxHighLight _currentUIHighlight;
    private Action _onDoneShowItem;

    void Awake()
    {
    }

    public void SetUp(SystemRewardData systemRewardData)
    {
        // Find returns a default entry when no kind matches, and its uiHighlight is null, which
        // the next check catches.
        var config = listUIHighlightConfig.Find(elem => elem.itemType == systemRewardData.kind);

        if (config.uiHighlight == null)
        {
            CommonLog.LogError("Cannot find UI Highlight for " + systemRewardData.kind);
            return;
        }
        _currentUIHighlight = config.uiHighlight;

        // No setup callback is passed, so ShowItem can be called without waiting for setup to
        // finish.
        _currentUIHighlight.SetUpData(systemRewardData.data, null);
    }

    public void ShowItem(Action onDone)
    {
        _onDoneShowItem = onDone;
        // The caller's callback is stored and reached through OnDoneHighLight once the view
        // reports completion.
        _currentUIHighlight.ShowItem(OnDoneHighLight);
    }

    private void OnDoneHighLight()
    {
        _onDoneShowItem?.Invoke();
    }
}
