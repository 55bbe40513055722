/*
 * Runs the open-box reward flow. SetupView prepares the box animation and hands it OnClickOpenBox
 * as its click handler. PlayFlowShowingItem plays the intro and waits for that click, then asks
 * the server to open the box and plays the opening animation. It then shows each returned reward
 * in turn through the view configured for that reward's kind. A successful reply removes one box
 * from the local inventory, passes the rewards to the reward processor and stores them in
 * _listRewardData for the loop. An error opens a dialog, and pressing its button faults the flow.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Quarito;
using Quarito.ThetaDataAPI;


public class NormalBoxOpenRewardItem : OpenRewardItemBase<CosmeticProfileItemOpenBox>
{
    [SerializeField] protected BoxAnimationController _boxAnimationControler;
    [SerializeField] protected List<ItemOpenRewardTypeConfig> _listItemOpenRewardTypeConfig;


    [Header("Reward Processor")] [Space(16f)] [SerializeField]
    private SystemRewardProcessor _systemRewardProcessor;

    [SerializeField] BoxInventoryDataAsset _boxDataAsset;

    [Header("Text remaining")] [Space(16f)] [SerializeField]
    private CanvasGroup _canvasItemRemaining;

    [SerializeField] private TMPro.TextMeshProUGUI _txtItemRemaining;

    protected List<SystemRewardData> _listRewardData;
    /// <summary>
    /// Set to true by the box click and back to false by ResetView.
    /// </summary>
    protected AsyncReactiveProperty<bool> _isClickButtonClaimBox = new(false);

    protected override void ResetView()
    {
        _isClickButtonClaimBox.Value = false;
    }

    protected override async UniTask SetupView()
    {
        await _boxAnimationControler.SetUp((BoxType)_currentData.type, OnClickOpenBox);
    }

    protected override async UniTask PlayFlowShowingItem()
    {
        _boxAnimationControler.PlayBoxIntroduce();
        await _isClickButtonClaimBox.WaitAsync();
        // OpenBox must finish before the loop because it fills _listRewardData. If it faults, this
        // await rethrows and the animation and rewards are skipped.
        await OpenBox();

        bool isOpenBoxPlayCompleted = false;
        // The completion callback flips a local flag, and WaitUntil checks that flag each frame.
        _boxAnimationControler.PlayOpenBoxAnimation(() => isOpenBoxPlayCompleted = true);

        await UniTask.WaitUntil(() => isOpenBoxPlayCompleted);

        int totalReward = _listRewardData.Count;
        for (int i = 0; i < totalReward; i++)
        {
            // Shows how many rewards remain after the current one. With 3 rewards it shows 2, then
            // 1, and is hidden for the last.
            SetTextItemRemaining(totalReward - i - 1);

            // Find takes the first config whose itemType equals the reward's kind.
            ItemOpenRewardTypeConfig itemTypeConfig =
                _listItemOpenRewardTypeConfig.Find((elem) => elem.itemType == _listRewardData[i].kind);

            // Cosmetic profile rewards get no view. Every other reward is awaited, so each one
            // finishes its own flow before the next starts.
            if (itemTypeConfig.itemType != InventoryItemType.COSMETIC_PROFILE)
            {
                await itemTypeConfig.openRewardItem.ShowItemReward(_listRewardData[i]);
            }
        }
    }


    protected void OnClickOpenBox()
    {
        _isClickButtonClaimBox.Value = true;
    }

    private UniTask OpenBox()
    {
        // Turns the callback-based server call into an awaitable task that completes on success
        // and faults on error.
        UniTaskCompletionSource unitaskCallbackParse = new UniTaskCompletionSource();
        ThetaDataAPI.CallOpenBox((BoxType)_currentData.type, delegate(List<SystemRewardData> reward)
        {
            _boxDataAsset.RemoveBox((BoxType)_currentData.type, 1);
            _systemRewardProcessor.HandleReceiveRewardList(reward);
            this._listRewardData = reward;
            unitaskCallbackParse.TrySetResult();
        }, async (error) =>
        {
            // The task stays pending while the dialog is shown and faults only when its green
            // button is pressed.
            var panel = await UIUtils.ShowPopupDialog();

            (await panel.WindowCreated.WaitAsync() as DialogPopup).SetContent(
                    "An error has occured please try again later")
                .SetTitle("Error").SetButtonType(DialogPopup.DialogButtonType.Green)
                .SetButtonEvent(() => unitaskCallbackParse.TrySetException(new Exception()));
        });

        return unitaskCallbackParse.Task;
    }

    private void SetTextItemRemaining(int itemCount)
    {
        // A count of zero hides the counter instead of showing 0.
        if (itemCount == 0)
        {
            CanvasGroupUtils.Disable(_canvasItemRemaining);
            return;
        }

        CanvasGroupUtils.Enable(_canvasItemRemaining);
        _txtItemRemaining.text = itemCount.ToString();
    }
}
