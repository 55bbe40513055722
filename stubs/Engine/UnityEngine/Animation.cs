// Stand-in for Unity's animation types (Unity engine): Animator, AnimatorStateInfo,
// RuntimeAnimatorController, AnimatorOverrideController, AnimationClip, AnimationEvent, the legacy
// Animation and AnimationState, AnimationCurve and Keyframe. Nothing is posed or drawn: an Animator
// remembers its parameters and the state last played; a legacy Animation's clip plays for its length in
// simulated time. With no state machine, an Animator's controller plays the clip named after a state
// played or a trigger set, and that clip's events call their functions on the Animator's object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>A clip: a name and a length. The length is the host's to set; 1 s when unset.</summary>
    public class AnimationClip : Object
    {
        [SerializeField] float m_Length = 1f;

        /// <summary>Seconds the clip runs.</summary>
        public float length { get => m_Length; set => m_Length = Mathf.Max(0f, value); }

        /// <summary>The functions the clip calls at its times.</summary>
        public AnimationEvent[] events { get; set; } = Array.Empty<AnimationEvent>();

        public void AddEvent(AnimationEvent evt) => events = events.Append(evt).ToArray();
    }

    /// <summary>A function a clip calls, by name, on the behaviours of the animated object, time seconds in.</summary>
    public sealed class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    /// <summary>An animator controller asset: its clips (set by the host).</summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = Array.Empty<AnimationClip>();
    }

    /// <summary>A controller that plays another one's states with some clips swapped, keyed by the original clip's name.</summary>
    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        [SerializeField] RuntimeAnimatorController m_Controller;
        readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();

        public AnimatorOverrideController(RuntimeAnimatorController controller)
        {
            m_Controller = controller;
            name = controller != null ? controller.name : "";
        }

        /// <summary>The clip set in place of the original clip of that name (null when none is); setting null removes it.</summary>
        public AnimationClip this[string name]
        {
            get => name != null && overrides.TryGetValue(name, out var clip) ? clip : null;
            set
            {
                if (name == null) return;
                if (value == null) overrides.Remove(name); else overrides[name] = value;
            }
        }
    }

    /// <summary>What an Animator reports of the state a layer is in.</summary>
    public struct AnimatorStateInfo
    {
        internal int m_FullPath;

        /// <summary>Hash of the state's full path, "Base Layer.State" for a state of layer 0 named alone.</summary>
        public int fullPathHash => m_FullPath;
    }

    /// <summary>
    /// Drives an animator controller; no state machine runs. Parameters are stored and read back by
    /// name or hash; a trigger stays set until a Play (which stands for the transition that would
    /// consume it). The state last played on a layer is what GetCurrentAnimatorStateInfo reports.
    /// </summary>
    public class Animator : Behaviour
    {
        const string BaseLayer = "Base Layer";
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        [SerializeField] RuntimeAnimatorController m_Controller;

        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        readonly HashSet<int> triggers = new HashSet<int>();
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        readonly Dictionary<int, int> ints = new Dictionary<int, int>();
        readonly Dictionary<int, int> states = new Dictionary<int, int>();     // layer -> full path hash

        /// <summary>The hash of a parameter or state name (CRC-32 of its UTF-8 text here).</summary>
        public static int StringToHash(string name)
        {
            name ??= "";
            uint crc = 0xFFFFFFFFu;
            foreach (var b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            int hash = unchecked((int)~crc);
            lock (names) names[hash] = name;
            return hash;
        }

        static string NameOf(int hash)
        {
            lock (names) return names.TryGetValue(hash, out var n) ? n : null;
        }

        public RuntimeAnimatorController runtimeAnimatorController { get => m_Controller; set => m_Controller = value; }

        // ---- parameters ------------------------------------------------------------------------

        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public void SetBool(int id, bool value) { bools[id] = value; triggers.Remove(id); }
        public bool GetBool(int id) => bools.TryGetValue(id, out var v) && v;

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        public void SetTrigger(int id) { bools[id] = true; triggers.Add(id); PlayClip(id); }

        public void SetFloat(int id, float value) => floats[id] = value;
        public float GetFloat(int id) => floats.TryGetValue(id, out var v) ? v : 0f;

        public void SetInteger(int id, int value) => ints[id] = value;
        public int GetInteger(string name) => ints.TryGetValue(StringToHash(name), out var v) ? v : 0;

        // ---- states ----------------------------------------------------------------------------

        /// <summary>Goes to the state (by name, alone or with its layer path) on the layer (0 by default).</summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) =>
            Enter(StringToHash(stateName), layer);

        /// <summary>Goes to the state (by the hash of its name or full path) on the layer, fixedTime seconds in.</summary>
        public void PlayInFixedTime(int stateNameHash, int layer = -1, float fixedTime = float.NegativeInfinity) =>
            Enter(stateNameHash, layer);

        void Enter(int hash, int layer)
        {
            foreach (var id in triggers) bools[id] = false;
            triggers.Clear();
            if (layer < 0) layer = 0;
            // A name given alone stands for the state of that name at the top of the layer.
            var name = NameOf(hash);
            states[layer] = name != null && name.IndexOf('.') < 0 && layer == 0 ? StringToHash(BaseLayer + "." + name) : hash;
            PlayClip(hash);
        }

        /// <summary>Runs the events of the controller's clip named after the state or trigger, each at its time, while this animator lives.</summary>
        void PlayClip(int hash)
        {
            var name = NameOf(hash);
            var clip = m_Controller == null ? null : m_Controller.animationClips.FirstOrDefault(c => c != null && c.name == name);
            if (clip == null) return;
            float start = Time.time;
            var pending = clip.events.OrderBy(e => e.time).ToList();
            StandIn.Player.Schedule(() =>
            {
                while (this != null && pending.Count > 0 && Time.time - start >= pending[0].time)
                {
                    var evt = pending[0];
                    pending.RemoveAt(0);
                    foreach (var behaviour in GetComponents<MonoBehaviour>())
                        behaviour.GetType().GetMethod(evt.functionName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                            System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(behaviour, null);
                }
                return this != null && pending.Count > 0;
            });
        }

        /// <summary>The state the layer is in: the one last played (none played: hash 0).</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { m_FullPath = states.TryGetValue(layerIndex, out var h) ? h : 0 };
    }

    /// <summary>A legacy Animation's entry for one clip.</summary>
    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }

        public AnimationClip clip { get; }
        public string name { get; }
    }

    /// <summary>
    /// The legacy Animation component: named clips (AddClip, the default clip among them), one of
    /// which plays for its length in simulated time.
    /// </summary>
    public class Animation : Behaviour, IEnumerable
    {
        [SerializeField] AnimationClip m_Animation;
        [SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
        [SerializeField] List<string> m_Names = new List<string>();

        AnimationState playing;
        float startTime;

        /// <summary>The default clip, played by Play().</summary>
        public AnimationClip clip { get => m_Animation; set => m_Animation = value; }

        /// <summary>Adds a clip under a name; a clip already under that name is replaced.</summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) throw new NullReferenceException("clip");
            int at = m_Names.IndexOf(newName);
            if (at >= 0) m_Clips[at] = clip;
            else { m_Clips.Add(clip); m_Names.Add(newName); }
        }

        /// <summary>The clips by name; the default clip counts as one, under its own name, when it was not added.</summary>
        IEnumerable<AnimationState> States()
        {
            for (int i = 0; i < m_Clips.Count; i++)
                yield return new AnimationState(m_Clips[i], m_Names[i]);
            if (m_Animation != null && !m_Clips.Contains(m_Animation) && !m_Names.Contains(m_Animation.name))
                yield return new AnimationState(m_Animation, m_Animation.name);
        }

        public IEnumerator GetEnumerator() => States().ToList().GetEnumerator();

        /// <summary>Plays the default clip; false when there is none.</summary>
        public bool Play()
        {
            if (m_Animation == null) return false;
            return Begin(States().FirstOrDefault(s => s.clip == m_Animation) ?? new AnimationState(m_Animation, m_Animation.name));
        }

        /// <summary>Plays the clip of that name; false when there is none.</summary>
        public bool Play(string animation)
        {
            var state = States().FirstOrDefault(s => s.name == animation);
            if (state == null)
            {
                Debug.LogError($"The animation state {animation} could not be played because it couldn't be found!");
                return false;
            }
            return Begin(state);
        }

        /// <summary>A clip that is still running goes on (Rewind restarts it); otherwise it starts from 0.</summary>
        bool Begin(AnimationState state)
        {
            bool running = isPlaying && playing.name == state.name && playing.clip == state.clip;
            playing = state;
            if (!running) startTime = Time.time;
            return true;
        }

        /// <summary>Sends the playing clip back to its start.</summary>
        public void Rewind() => startTime = Time.time;

        /// <summary>True while a clip runs: from Play until its length has passed.</summary>
        public bool isPlaying =>
            playing != null && isActiveAndEnabled && playing.clip != null && Time.time - startTime < playing.clip.length;
    }

    /// <summary>A key of an AnimationCurve: a value at a time, with the slopes in and out.</summary>
    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value)
        {
            this.time = time; this.value = value; inTangent = outTangent = 0f;
        }
    }

    /// <summary>A curve through keys: Evaluate interpolates between them (cubic Hermite on the tangents), clamped at the ends; no keys gives 0.</summary>
    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] Keyframe[] m_Keys = Array.Empty<Keyframe>();

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) => m_Keys = (keys ?? Array.Empty<Keyframe>()).OrderBy(k => k.time).ToArray();

        public float Evaluate(float time)
        {
            var k = m_Keys;
            if (k.Length == 0) return 0f;
            if (time <= k[0].time) return k[0].value;
            if (time >= k[k.Length - 1].time) return k[k.Length - 1].value;
            int i = 1;
            while (k[i].time < time) i++;
            Keyframe a = k[i - 1], b = k[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent
                 + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
        }
    }
}
