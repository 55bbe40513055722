/*
 * Moves a required CanvasGroup through fade phases. The start methods only set alpha to the fade's
 * starting value. The end methods switch the group fully on (visible, interactive, blocking
 * raycasts) or fully off.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class CanvasGroupForAnim : MonoBehaviour
{
    [SerializeField] private CanvasGroup canvasGroup;
    
    /// <summary>
    /// Set Animation only for FadeScreen Object
    /// </summary>
    public void SetStartFadeInAnim(bool isResetAlphaToZero)
    {
        canvasGroup.alpha = 0;
    }
    public void SetEndFadeInAnim()
    {
        ActivateCanvas();
    }
    public void SetStartFadeOutAnim(bool isResetAlphaToOne)
    {
        canvasGroup.alpha = 1;
    }
    public void SetEndFadeOutAnim()
    {
        DeactivateCanvas();
    }

    public void ActivateCanvas()
    {
        canvasGroup.alpha = 1;
        canvasGroup.blocksRaycasts = true;
        canvasGroup.interactable = true;
    }
    /// <summary>
    /// Setting alpha to 0 and turning off raycast blocking lets clicks pass through to UI
    /// underneath.
    /// </summary>
    public void DeactivateCanvas()
    {
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
        canvasGroup.interactable = false;
    }
}
