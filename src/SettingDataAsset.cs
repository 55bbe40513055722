using System;
using UnityEngine;
using UnityEngine.Audio;


#if UNITY_EDITOR
#endif

[CreateAssetMenu(fileName = "SettingDataAsset", menuName = "Data/SettingDataAsset")]
public class SettingDataAsset : LocalData<SettingDataModel>
{
    [SerializeField] private AudioMixer mainAudioMixer;

    public float BGMValue => dataModel.bgmValue;
    public float SFXValue => dataModel.sfxValue;

    public override void CheckAndLoadDataLocal()
    {
        base.CheckAndLoadDataLocal();

        mainAudioMixer.SetFloat("VolumeBGM", Quarito.Utils.ParseFloatToAudioMixerVolume(BGMValue));
        mainAudioMixer.SetFloat("VolumeSFX", Quarito.Utils.ParseFloatToAudioMixerVolume(SFXValue));
        mainAudioMixer.SetFloat("VolumeSFXAffectBGM", Quarito.Utils.ParseFloatToAudioMixerVolume(SFXValue));
    }

    public void SetBGMValue(float value)
    {
        dataModel.bgmValue = value;
        SaveDataLocal();
    }

    public void SetSFXValue(float value)
    {
        dataModel.sfxValue = value;
        SaveDataLocal();
    }
}

[Serializable]
public struct SettingDataModel : ICustomDefaultable<SettingDataModel>
{
    public float bgmValue;
    public float sfxValue;

    public bool IsEmpty() => false;

    public SettingDataModel SetDefault()
    {
        this.bgmValue = sfxValue = 100;
        return this;
    }
}
