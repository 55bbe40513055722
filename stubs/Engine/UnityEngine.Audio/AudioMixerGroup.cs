// Stand-in for UnityEngine.Audio.AudioMixerGroup (Unity engine): a group of a mixer that a source
// sends its output to. Nothing is mixed; a source only holds the reference.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
