/*
 * Extension methods that make a CanvasGroup fully visible and interactive, or fully hidden and
 * click-through.
 */
using UnityEngine;

public static class CanvasGroupUtils 
{
    public static void Enable(this CanvasGroup canvasGroup)
    {
        canvasGroup.alpha = 1;
        canvasGroup.blocksRaycasts = true;
        canvasGroup.interactable = true;
    }

    public static void Disable(this CanvasGroup canvasGroup)
    {
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
        canvasGroup.interactable = false;
    }

    /// <summary>
    /// The state is read from interactable alone, so a group at alpha 1 that is not interactable
    /// reports false.
    /// </summary>
    public static bool IsEnable(this CanvasGroup canvasGroup)
    {
        return canvasGroup.interactable;
    }
}
