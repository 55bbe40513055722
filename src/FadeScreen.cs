/*
 * Runs a mask-based screen transition. For the duration of a fade, the main camera renders into a
 * temporary screen-sized copy of the template RenderTexture, which is shown on the raw image.
 * Meanwhile the mask panel is tweened between zero and 1.5 times the screen size. Fading to black
 * shrinks the mask and leaves the background image enabled afterwards. Fading out grows the mask
 * and disables the background at the end. Each run then restores the camera target, clears and
 * destroys the temporary texture, and invokes the callback.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class FadeScreen : MonoBehaviour
{
    /// <summary>
    /// std Screen Size
    /// </summary>
    Vector2 stdScreenSize = new Vector2(1920, 1080);
    [SerializeField] private RenderTexture renderTexture;
    [SerializeField] private Image imgBg;
    [SerializeField] private RectTransform rectMaskPanel;
    [SerializeField] private RectTransform rectRawImg;
    [SerializeField] private RawImage rawImg;
    private void Awake()
    {
        // Sizes the raw image once to the pixel screen size, matching the temporary textures each
        // fade creates.
        rectRawImg.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width);
        rectRawImg.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height);
    }
    
    public void FadeToBlackScreen(float duration, Action onDoneCallback)
    {
        // The mask starts at 1.5 times the screen so it overhangs the edges: on 1920x1080 it
        // begins at 2880x1620 and shrinks to 0x0.
        Vector2 scale = new Vector2(Screen.width * 1.5f,Screen.height * 1.5f);

        rectMaskPanel.gameObject.SetActive(true);
        rectMaskPanel.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, scale.x);
        rectMaskPanel.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, scale.y);

        // Each call creates its own texture with the template's settings, and that texture is
        // destroyed in that call's onComplete.
        RenderTexture tempRenderTexture = new RenderTexture(renderTexture);
        tempRenderTexture.width = Screen.width;
        tempRenderTexture.height = Screen.height;
        rawImg.texture = tempRenderTexture;
        Camera.main.targetTexture = tempRenderTexture;
        imgBg.enabled = true;

        DOVirtual.Float(1.5f, 0, duration, (value) =>
        {
            rectMaskPanel.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width * value);
            rectMaskPanel.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height * value);
        }).onComplete = () =>
        {
            rectMaskPanel.gameObject.SetActive(false);
            Camera.main.targetTexture = null;
            rawImg.texture = null;
            Destroy(tempRenderTexture);
            onDoneCallback?.Invoke();
        };
    }

    public void FadeOutOfBlackScreen(float duration, Action onDoneCallback)
    {
        rectMaskPanel.gameObject.SetActive(true);
        rectMaskPanel.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
        rectMaskPanel.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0);

        RenderTexture tempRenderTexture = new RenderTexture(renderTexture);

        tempRenderTexture.width = Screen.width;
        tempRenderTexture.height = Screen.height;
        rawImg.texture = tempRenderTexture;
        Camera.main.targetTexture = tempRenderTexture;
        imgBg.enabled = true;

        DOVirtual.Float(0, 1.5f, duration, (value) =>
        {
            rectMaskPanel.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width * value);
            rectMaskPanel.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height * value);
        }).onComplete = () =>
        {
            rectMaskPanel.gameObject.SetActive(false);
            imgBg.enabled = false;
            Camera.main.targetTexture = null;
            rawImg.texture = null;
            Destroy(tempRenderTexture);
            onDoneCallback?.Invoke();
        };

    }
}
