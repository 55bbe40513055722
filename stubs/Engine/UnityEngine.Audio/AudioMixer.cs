// Stand-in for UnityEngine.Audio.AudioMixer (Unity engine): a mixer asset whose exposed parameters
// are set and read by name. Nothing is heard; the values are stored. An asset, so it is a
// ScriptableObject here and the wiring gives its fields the one shared mixer.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : ScriptableObject
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        /// <summary>Sets an exposed parameter (a volume in dB, for one); false for an empty name.</summary>
        public bool SetFloat(string name, float value)
        {
            if (string.IsNullOrEmpty(name)) return false;
            parameters[name] = value;
            return true;
        }

        /// <summary>The parameter's value; false (and 0) when it was never set.</summary>
        public bool GetFloat(string name, out float value)
        {
            value = 0f;
            return name != null && parameters.TryGetValue(name, out value);
        }
    }
}
