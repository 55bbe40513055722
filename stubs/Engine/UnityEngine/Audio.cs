// Stand-in for Unity's audio components (Unity engine): AudioClip, AudioSource and AudioListener.
// Nothing is heard: a source plays a clip for the clip's length in simulated unscaled time (forever
// when it loops), tells the host what it starts (StandIn.Player.SoundPlayed), and its settings are
// stored and read back.
using UnityEngine.Audio;

namespace UnityEngine
{
    /// <summary>A sound asset: a name and a length. The length is the host's to set; 1 s when unset.</summary>
    public class AudioClip : Object
    {
        [SerializeField] float m_Length = 1f;

        /// <summary>Seconds the clip lasts at pitch 1.</summary>
        public float length { get => m_Length; set => m_Length = Mathf.Max(0f, value); }
    }

    /// <summary>
    /// Plays clips. Play starts the clip from the beginning (after Pause, from where it was held); it
    /// plays until its length divided by the pitch has passed, unless it loops. Stop ends it and any
    /// one-shots. PlayOneShot plays a clip beside the main one without changing clip; isPlaying is
    /// true while either sounds. A disabled source, or one on an inactive object, does not play.
    /// </summary>
    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_AudioClip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] bool m_Loop;
        [SerializeField] AudioMixerGroup m_OutputAudioMixerGroup;

        bool playing, paused;
        float startedAt;           // Time.unscaledTime the clip would have started at position 0
        float pausedPosition;      // seconds into the clip (at pitch 1) when paused
        float oneShotsEndAt = float.NegativeInfinity;

        public AudioClip clip { get => m_AudioClip; set => m_AudioClip = value; }
        /// <summary>0..1. What AudioSource.DOFade (SoundManager's fades) tweens.</summary>
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }

        public float pitch
        {
            get => m_Pitch;
            set
            {
                float at = Position;
                m_Pitch = value;
                if (playing && !paused) Seek(at);
            }
        }

        public bool loop { get => m_Loop; set => m_Loop = value; }
        public AudioMixerGroup outputAudioMixerGroup { get => m_OutputAudioMixerGroup; set => m_OutputAudioMixerGroup = value; }

        bool CanPlay
        {
            get
            {
                if (isActiveAndEnabled) return true;
                Debug.LogWarning("Can not play a disabled audio source");
                return false;
            }
        }

        /// <summary>Plays clip from its start, or on from where Pause held it.</summary>
        public void Play()
        {
            if (!CanPlay || m_AudioClip == null) return;
            Seek(playing && paused ? pausedPosition : 0f);
            playing = true;
            paused = false;
            StandIn.Player.PlaySound(this, m_AudioClip);
        }

        /// <summary>Plays a clip once beside the main clip, at this source's settings.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null || !CanPlay) return;
            float end = Time.unscaledTime + Duration(clip.length);
            if (end > oneShotsEndAt) oneShotsEndAt = end;
            StandIn.Player.PlaySound(this, clip);
        }

        /// <summary>Holds the clip at its position; Play goes on from there.</summary>
        public void Pause()
        {
            if (!MainSounding) return;
            pausedPosition = Position;
            paused = true;
        }

        /// <summary>Ends the clip and every one-shot.</summary>
        public void Stop()
        {
            playing = false;
            paused = false;
            oneShotsEndAt = float.NegativeInfinity;
        }

        /// <summary>True while the clip or a one-shot sounds.</summary>
        public bool isPlaying => isActiveAndEnabled && (MainSounding || Time.unscaledTime < oneShotsEndAt);

        /// <summary>Seconds into the clip, at pitch 1.</summary>
        float Position
        {
            get
            {
                if (!playing || m_AudioClip == null) return 0f;
                if (paused) return pausedPosition;
                float at = (Time.unscaledTime - startedAt) * Mathf.Abs(m_Pitch);
                float length = m_AudioClip.length;
                if (m_Loop && length > 0f) return at % length;
                return Mathf.Min(at, length);
            }
        }

        bool MainSounding
        {
            get
            {
                if (!playing || paused || m_AudioClip == null) return false;
                if (m_Loop) return true;
                return Time.unscaledTime - startedAt < Duration(m_AudioClip.length);
            }
        }

        float Duration(float length) => m_Pitch == 0f ? float.PositiveInfinity : length / Mathf.Abs(m_Pitch);

        void Seek(float position) =>
            startedAt = Time.unscaledTime - (m_Pitch == 0f ? 0f : position / Mathf.Abs(m_Pitch));
    }

    /// <summary>The ears of the scene; only its enabled state matters here.</summary>
    public class AudioListener : Behaviour
    {
    }
}
