using System;
using UnityEngine;

/// <summary>
/// A sound effect together with the audio source that plays it (a source on the object the sound
/// comes from, rather than the sound manager's own).
/// </summary>
[Serializable]
public struct SoundConfigWithSource
{
    public SoundItemConfig Config;
    public AudioSource Source;
}
