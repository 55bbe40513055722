/*
 * Plays a given list of rewards in order. SetUp shows the items container, hides the box container
 * and awaits each reward's configured view one after another. After the last reward it pops the
 * "OpenBox_Container" screen container.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Screen;
using Quarito.ThetaDataAPI;


public class OpenRewardScreen : UnityScreenNavigator.Runtime.Core.Screen.Screen
{
    [SerializeField] private CanvasGroup _itemsCanvasContainer;
    [SerializeField] private CanvasGroup _boxCanvasContainer;
    [SerializeField] private List<ItemOpenRewardTypeConfig> _listItemOpenRewardTypeConfig;

    [Header("UI Item Remainging")] [SerializeField]
    private CanvasGroup canvasItemRemaining;

    [SerializeField] private TMPro.TextMeshProUGUI txtItemRemaining;


    private List<SystemRewardData> _listRewardData;

    public async UniTask SetUp(List<SystemRewardData> listRewardData)
    {
        // The list is kept in a field because the Find lambda below reads it through
        // _listRewardData[i].
        _listRewardData = listRewardData;
        CanvasGroupUtils.Enable(_itemsCanvasContainer);
        CanvasGroupUtils.Disable(_boxCanvasContainer);

        for (int i = 0; i < _listRewardData.Count; i++)
        {
            // On this screen the remaining-items counter stays hidden for every reward.
            CanvasGroupUtils.Disable(canvasItemRemaining);
            ItemOpenRewardTypeConfig itemTypeConfig =
                _listItemOpenRewardTypeConfig.Find((elem) => elem.itemType == _listRewardData[i].kind);

            // Cosmetic profile rewards are skipped, and every other view is awaited before the
            // next reward starts.
            if (itemTypeConfig.itemType != InventoryItemType.COSMETIC_PROFILE)
            {
                await itemTypeConfig.openRewardItem.ShowItemReward(_listRewardData[i]);
            }
        }

        CloseScreen();
    }

    private void CloseScreen()
    {
        // Reached only after every reward in the list has been shown or skipped.
        ScreenContainer.Find("OpenBox_Container").Pop(false);
    }
}
