/*
 * Connects two volume sliders to the stored settings and the audio mixer. During a drag, values
 * are only applied to the mixer. When the drag ends, the value is also saved in the settings
 * asset.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundSettingPanelController : MonoBehaviour
{
    [Header("Data")] [Space(16.0f)] [SerializeField]
    private SettingDataAsset _settingDataAsset;

    [Header("Sound Setting")] [Space(16.0f)] [SerializeField]
    private SoundVolumeChanger _soundBGMVolumeChanger;

    [SerializeField] private SoundVolumeChanger _soundSFXVolumeChanger;

    [Space(8.0f)] [SerializeField] private AudioMixer _audioMixer;

    protected void Start()
    {
        // Each changer gets the saved value, a save-and-apply handler for when a drag ends, and an
        // apply-only handler for live changes.
        _soundBGMVolumeChanger.Init(_settingDataAsset.BGMValue, SetBGMVolume, ChangeBGMVolume);
        _soundSFXVolumeChanger.Init(_settingDataAsset.SFXValue, SetSFXVolume, ChangeSFXVolume);
    }

    private void SetBGMVolume(float value)
    {
        _settingDataAsset.SetBGMValue(value);
        ChangeBGMVolume(value);
    }

    private void ChangeBGMVolume(float value)
    {
        _audioMixer.SetFloat("VolumeBGM", Quarito.Utils.ParseFloatToAudioMixerVolume(value));
    }

    private void SetSFXVolume(float value)
    {
        _settingDataAsset.SetSFXValue(value);
        ChangeSFXVolume(value);
    }

    /// <summary>
    /// The SFX value drives two exposed mixer parameters, matching what SettingDataAsset sets when
    /// it loads, so both move together.
    /// </summary>
    private void ChangeSFXVolume(float value)
    {
        _audioMixer.SetFloat("VolumeSFXAffectBGM", Quarito.Utils.ParseFloatToAudioMixerVolume(value));
        _audioMixer.SetFloat("VolumeSFX", Quarito.Utils.ParseFloatToAudioMixerVolume(value));
    }
}
