/*
 * A Slider that shows a trail image while the user interacts with it. Pressing, starting a drag,
 * or any value change sets the trail's fill from the current value and makes it opaque. Ending a
 * drag makes the trail transparent again. Releasing the pointer raises onEndValueChangeEvent with
 * the final value.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class TrailSlider : Slider, IBeginDragHandler, IEndDragHandler
{
    public UnityEvent<float> onEndValueChangeEvent;
    public static string ON_END_VALUE_CHANGE_NAME = nameof(onEndValueChangeEvent);
    [SerializeField] Image _imgTrail;
    public static string IMG_TRAIL_NAME = nameof(_imgTrail);

    [SerializeField] float _maxRange = 50;
    public static string MAX_RANGE_NAME = nameof(_maxRange);
    [SerializeField] float _minRange = 10;
    public static string MIN_RANGE_NAME = nameof(_minRange);

    protected override void Awake()
    {
        base.Awake();

        onValueChanged.AddListener(SetEnableTrail);

        SetDisableTrail();
    }

    public void SetEnableTrail(float amount)
    {
        if (_imgTrail)
        {
            // Fill is the value's position between _minRange and _maxRange, clamped to 0..1: with
            // 10 and 50, a value of 30 gives 0.5, and anything below 10 gives 0.
            _imgTrail.fillAmount = Mathf.InverseLerp(_minRange, _maxRange, amount);
            _imgTrail.SetEnable();
        }
    }

    public void SetDisableTrail()
    {
        if (_imgTrail)
        {
            _imgTrail.SetDisable();
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        SetDisableTrail();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        SetEnableTrail(value);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        SetEnableTrail(value);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        onEndValueChangeEvent?.Invoke(value);
    }
}
