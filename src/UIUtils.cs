/*
 * Helpers for modal dialogs and for sizing a RawImage. ShowPopupDialog pushes a "DialogPopup"
 * window onto the "Dialog_Container" modal container and returns the option right away. Callers
 * then await the option's WindowCreated to get the popup instance, as the lost-connection helper
 * does before setting its text and close callback.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Shared;
using System;

public static class UIUtils
{
    public static async UniTask<WindowOption> ShowPopupDialog(int priority = 0)
    {
        var containerDialog = ModalContainer.Find("Dialog_Container");
        WindowOption option = new WindowOption("DialogPopup", true, priority, true);
        containerDialog.Push(option);

        CommonLog.Log("UIUtils ShowPopupDialog");

        return option;
    }

    /// <summary>
    /// This is async void, so callers cannot await it. The dialog is pushed at priority 400.
    /// </summary>
    public static async void ShowPopupDialogLostConnection(Action onUserConfirmCallback)
    {
        var option = await UIUtils.ShowPopupDialog(400);
        var popup = await option.WindowCreated.WaitAsync() as DialogPopup;
        popup.SetTitle("Connection Lost").SetContent("You have lost connection with the server. Please check your network and try again!").SetButtonTxt("Try Again").SetClosePopupEvent(onUserConfirmCallback);
    }


    /// <summary>
    /// Resize RawImage fit to Parent
    /// </summary>
    /// <returns>
    /// Return with size of RawImage
    /// </returns>
    public static Vector2 SizeToParent(this RawImage image, float padding = 0f)
    {
        var parent = image.transform.parent.GetComponent<RectTransform>();
        var imageTransform = image.GetComponent<RectTransform>();

        if (!parent)
        {
            return imageTransform.sizeDelta;
        }


        // padding is a fraction of the parent's size, so 0.1 leaves 90% of the parent.
        padding = 1 - padding;
        float w = 0, h = 0;
        float ratio = (float)image.texture.width / (float)image.texture.height;
        var rect = new Rect(0, 0, parent.rect.width, parent.rect.height);

        // A z rotation of 90 or 270 degrees swaps the available width and height.
        if (Mathf.RoundToInt(imageTransform.eulerAngles.z) % 180 == 90)
        {
            rect.size = new Vector2(rect.height, rect.width);
        }
        // fit to height of parent
        // if size greater than parent size
        h = rect.height * padding;
        w = h * ratio;

        // For example, a 200x100 texture (ratio 2) in a 300x300 parent gets 600 wide from fitting
        // the height, which is too wide, so the width becomes 300 and the height 150.
        if (w > rect.width * padding)
        {
            w = rect.width * padding;
            h = w / ratio;
        }

        imageTransform.sizeDelta = new Vector2(w, h);
        return imageTransform.sizeDelta;
    }
}
