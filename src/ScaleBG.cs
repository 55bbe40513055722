/*
 * On Awake, resizes the rect to the 1920x1080 reference, scaled up by how far the screen's aspect
 * differs from 16:9.
 */
using UnityEngine;

public class ScaleBG : MonoBehaviour
{
    [SerializeField] private RectTransform rect;
    void Awake()
    {
        Vector2 StandardResolution = new Vector2(1920, 1080);
        Vector2 CurrentResolution = new Vector2(Screen.width, Screen.height);
        float ratio = (CurrentResolution.x * StandardResolution.y) / (StandardResolution.x * CurrentResolution.y);
        // Taking the larger of the ratio and its inverse keeps the factor at least 1; for example,
        // a 2400x1080 screen gives 1.25, making the rect 2400x1350.
        ratio = Mathf.Max(ratio, 1 / ratio);
        Vector2 newSize = StandardResolution * ratio;

        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, newSize.x);
        rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, newSize.y);
    }
}
