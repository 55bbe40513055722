/*
 * A Toggle that crossfades a selected and a deselected CanvasGroup over 0.15 seconds whenever its
 * value changes. It also switches a detail panel group fully on or off, with no fade. The static
 * strings hold the serialized fields' names.
 */
using BrunoMikoski.AnimationSequencer;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ToggleFadeCanvasGroup : Toggle
{
    public static string CANVASGROUP_DESELECTED_NAME = nameof(_canvasGroupDeselected);
    public static string CANVASGROUP_SELECTED_NAME = nameof(_canvasGroupSelected);
    public static string CANVASGROUP_PANEL_DETAIL_NAME = nameof(_canvasGroupPanelDetail);

    const float FADE_DURATION = 0.15f;
    
    [SerializeField] CanvasGroup _canvasGroupDeselected;
    [SerializeField] CanvasGroup _canvasGroupSelected;
    [SerializeField] CanvasGroup _canvasGroupPanelDetail;

    private Tween curDeselectedTransition;
    private Tween curSelectedTransition;

    protected override void Awake()
    {
        // isOn is forced to false before the listener is attached, so this initial change starts
        // no fade; the lines below set the visuals directly.
        isOn = false;

        _canvasGroupPanelDetail.Disable();
        _canvasGroupDeselected.alpha = 1;
        _canvasGroupSelected.alpha = 0;

        onValueChanged.AddListener(OnValueChanged);

        base.Awake();
    }

    void OnValueChanged(bool isOn)
    {
        SetupActive(isOn);
    }

    void SetupActive(bool isActive)
    {
        // Killing running fades first stops an earlier fade from writing alpha alongside the new
        // one. A killed fade leaves alpha where it stopped, and the new fade continues from there.
        KillActiveTween();

        // The state maps to alpha targets: on gives selected 1 and deselected 0, and off gives the
        // reverse.
        var isActiveInt = isActive ? 1 : 0;

        if(_canvasGroupSelected)
            curSelectedTransition = _canvasGroupSelected.DOFade(isActiveInt, FADE_DURATION);

        if(_canvasGroupDeselected)
            curDeselectedTransition = _canvasGroupDeselected.DOFade(1-isActiveInt, FADE_DURATION);

        if(_canvasGroupPanelDetail)
        {
            if(isActive)
            {
                _canvasGroupPanelDetail.Enable();
            }
            else
            {
                _canvasGroupPanelDetail.Disable();
            }
        }
    }

    void KillActiveTween()
    {
        if(curDeselectedTransition != null && curDeselectedTransition.IsActive())
        {
            curDeselectedTransition.Kill();
        }
        
        if(curSelectedTransition != null && curSelectedTransition.IsActive())
        {
            curSelectedTransition.Kill();
        }
    }
}
