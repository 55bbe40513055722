/*
 * Asset holding one audio clip, set in the Inspector and exposed read-only.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Sound item config", menuName = "Configs/Sound item config")]
public class SoundItemConfig : ScriptableObject
{
    [SerializeField]
    private AudioClip audioClip;

    public AudioClip AudioClip => audioClip;
}
