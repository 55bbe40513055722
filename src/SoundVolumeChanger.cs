/*
 * Links a slider to a volume label and a muted icon, and forwards live and end-of-drag values to
 * callbacks set by Init.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SoundVolumeChanger : MonoBehaviour
{
    private const float MIN_VOLUME = 0.001f;
    private const float MAX_VOLUME = 1.0f;

    [SerializeField] private TrailSlider _slider;
    [SerializeField] private TextMeshProUGUI _txtVolume;
    [SerializeField] private Image _imgDisableSound;

    private UnityAction<float> _onSliderChangeValue;

    void Awake()
    {
        this._slider.onValueChanged.AddListener(OnChangeVolume);
    }

    /// <summary>
    /// Setting the slider may already fire OnChangeVolume with the previous callback.
    /// OnChangeVolume is then called again after the new callback is stored, so the label, the icon
    /// and the mixer all match sliderValue.
    /// </summary>
    public void Init(float sliderValue, UnityAction<float> onEndSliderChangeValue, UnityAction<float> onSliderChangeValue)
    {
        this._slider.value = sliderValue;
        this._onSliderChangeValue = onSliderChangeValue;
        this.OnChangeVolume(sliderValue);

        _slider.onEndValueChangeEvent.AddListener(onEndSliderChangeValue);
    }

    private void OnChangeVolume(float value)
    {
        this._txtVolume.text = value.ToString();
        
        // Only an exact 0 shows the muted image; any value above it hides the image.
        if (value == 0)
        {
            ImageUtils.SetEnable(_imgDisableSound);
        }
        else
        {
            ImageUtils.SetDisable(_imgDisableSound);
        }
        
        _onSliderChangeValue?.Invoke(value);
    }
}
