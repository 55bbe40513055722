/*
 * Fades a tip's CanvasGroup in during FixedUpdate each time it is enabled, at fadeInSpeed alpha
 * per second. Once a camera-drag value arrives from the float event, the fade stops and alpha
 * follows that value directly.
 */
using UnityEngine;

public class CamRotateTipControl : OnEnableSetObjectBaseOnPlatform
{
    [SerializeField] float                 fadeInSpeed;
    [SerializeField] float                 fadeOutSpeed;
    [SerializeField] CanvasGroup           canvasGroup;
    [SerializeField] GameEventVoidSO       onCamStartMovingEvent;
    [SerializeField] GameEventFloatSO onCamDraggingEvent;
    
    bool isFading;
    bool fadeIn;
    protected override void OnEnable()
    {
        base.OnEnable();
        isFading = true;
        fadeIn = true;
        onCamDraggingEvent.RegisterEvent(ChangeOpacityOnCamDragging);
    }

    private void OnDisable()
    {
        onCamDraggingEvent.UnRegisterEvent(ChangeOpacityOnCamDragging);
    }

    /// <summary>
    /// A drag value overrides any fade still running. A sender like CountTimeDragCam raises the
    /// remaining fraction, so the tip fades as drag time builds up.
    /// </summary>
    void ChangeOpacityOnCamDragging(float scale)
    {
        if (isFading)
        {
            isFading = false;
        }
        canvasGroup.alpha = scale;
    }
    
    void FadeIn()
    {
        // The fade ends when alpha reaches 1, which CanvasGroup caps.
        canvasGroup.alpha += Time.fixedDeltaTime * fadeInSpeed;
        if (canvasGroup.alpha >= 1)
        {
            isFading = false;
        }
    }

    void FixedUpdate()
    {
        if (isFading)
        {
            if (fadeIn) FadeIn();
        }
    }
}
