/*
 * Plays sound effects and background music. Effects go through a shared SFX source or through
 * sources the caller supplies, which are routed to the SFX mixer group when they have none. Music
 * runs on one source whose volume fades are held in bgmFadeTween. Every music call kills an active
 * fade first, so a fade in progress cannot overwrite the new volume or later stop or pause the
 * music.
 */
using DG.Tweening;
using UnityEngine;
using Cysharp.Threading.Tasks;

public class SoundManager : MonoBehaviour
{
    [Header("Data")]
    [Space(16)]
    [SerializeField]
    private SettingDataAsset _settingDataAsset;

    [Header("Audio")]
    [Space(16)]
    [SerializeField]
    private AudioSource musicSource; // bgm source - set real true
    [SerializeField]
    private AudioSource sfxSource; // sfx source - set real true
    [Header("Fade Audio")]
    [Space(16)]
    [SerializeField]
    private float bgmFadeTime = 0.5f;


    //Tween
    public Tween bgmFadeTween;

    /// <summary>
    /// async void lets Awake wait for the settings asset to finish loading before its BGM and SFX
    /// values are read; other Unity callbacks are not held back meanwhile.
    /// </summary>
    private async void Awake()
    {

        if (!_settingDataAsset.IsDoneLoadData())
        {
            await UniTask.WaitUntil(() => _settingDataAsset.IsDoneLoadData());
        }

        Quarito.Utils.ParseFloatToAudioMixerVolume(_settingDataAsset.BGMValue);

        Quarito.Utils.ParseFloatToAudioMixerVolume(_settingDataAsset.SFXValue);
    }

    #region SFX

    // play clip 1 time - use when shot, jump
    public void PlaySoundEffect(SoundItemConfig sndCfg)
    {
        // PlayOneShot lets overlapping effects share one source without cutting each other off.
        sfxSource.PlayOneShot(sndCfg.AudioClip);
    }

    public void PlaySoundEffectAtPoint(SoundItemConfig sndCfg, Vector3 position, float volume = 1f)
    {
    }


    public void PlaySoundEffectByAssignSource(SoundConfigWithSource config)
    {
        if (config.Config == null || config.Config.AudioClip == null || config.Source == null)
        {
            return;
        }

        // Sources without a mixer group inherit the SFX group, so the SFX mixer settings apply to
        // them too.
        if (!config.Source.outputAudioMixerGroup)
        {
            config.Source.outputAudioMixerGroup = sfxSource.outputAudioMixerGroup;
        }

        config.Source.PlayOneShot(config.Config.AudioClip);

    }

    public void PlaySoundEffectByAssignSourceLoop(SoundConfigWithSource config)
    {
        if (config.Config == null || config.Config.AudioClip == null || config.Source == null)
        {
            return;
        }

        // Looping mode replaces whatever clip the source held with the configured one before Play.
        config.Source.loop = true;
        config.Source.clip = config.Config.AudioClip;

        if (!config.Source.outputAudioMixerGroup)
        {
            config.Source.outputAudioMixerGroup = sfxSource.outputAudioMixerGroup;
        }

        config.Source.Play();
    }

    public void PlaySoundEffectBySource(AudioSource source)
    {
        // Plays the clip already assigned to the source; if there is none, nothing happens.
        if (source == null || source.clip == null)
        {
            return;
        }

        if (!source.outputAudioMixerGroup)
        {
            source.outputAudioMixerGroup = sfxSource.outputAudioMixerGroup;
        }


        source.Play();

    }

    #endregion

    #region BGM

    public void PlayMusicLoop(bool isFade)
    {
        if (bgmFadeTween != null)
        {
            if (bgmFadeTween.IsActive())
            {
                bgmFadeTween.Kill();
            }
        }

        musicSource.Play();

        // Without fading the volume is left as is, so if a faded stop left it at 0 the music plays
        // silently.
        if (isFade)
        {
            bgmFadeTween = musicSource.DOFade(1.0f, bgmFadeTime).SetEase(Ease.Linear);
        }
    }

    public void PlayReplaceMusic(SoundItemConfig sndCfg)
    {
        if (bgmFadeTween != null)
        {
            if (bgmFadeTween.IsActive())
            {
                bgmFadeTween.Kill();
            }
        }

        musicSource.clip = sndCfg.AudioClip;

        musicSource.Play();

        // The fade rises from the current volume, so if it is already 1 the new clip starts at
        // full volume.
        bgmFadeTween = musicSource.DOFade(1.0f, bgmFadeTime).SetEase(Ease.Linear);
    }

    public void StopMusic(bool isFade)
    {
        if (bgmFadeTween != null)
        {
            if (bgmFadeTween.IsActive())
            {
                bgmFadeTween.Kill();
            }
        }

        if (isFade)
        {
            // Kept in bgmFadeTween, so a later play call kills it before its OnComplete can stop the
            // new music.
            bgmFadeTween = musicSource.DOFade(0, bgmFadeTime).SetEase(Ease.Linear)
                .OnComplete(() => musicSource.Stop());
        }
        else
        {
            musicSource.Stop();
        }
    }

    public void PauseMusic(bool isFade)
    {
        if (bgmFadeTween != null)
        {
            if (bgmFadeTween.IsActive())
            {
                bgmFadeTween.Kill();
            }
        }

        if (isFade)
        {
            // As with a faded stop, a later play call kills this tween before its OnComplete can
            // pause the new music.
            bgmFadeTween = musicSource.DOFade(0, bgmFadeTime).SetEase(Ease.Linear)
                .OnComplete(() => musicSource.Pause());
        }
        else
        {
            musicSource.Pause();
        }
    }

    #endregion

    

}
