// Stand-in for UnityEngine.ParticleSystem (Unity engine): no particles are made or drawn. A system
// plays for its main.duration in simulated time (forever when main.loop is set), then stops and does
// its main.stopAction: Callback sends OnParticleSystemStopped to the scripts on its object, Disable
// deactivates the object, Destroy destroys it.
using System;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    public enum ParticleSystemStopAction { None, Disable, Destroy, Callback }

    public sealed class ParticleSystem : Component
    {
        [SerializeField] float m_Duration = 1f;
        [SerializeField] bool m_Looping;
        [SerializeField] ParticleSystemStopAction m_StopAction;

        bool playing;
        float startedAt;
        int run;                  // which Play the running ticker belongs to

        /// <summary>The main module: a view of the system whose settings write through to it.</summary>
        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) => this.system = system;

            /// <summary>Seconds one run lasts; 1 s unless set.</summary>
            public float duration { get => system.m_Duration; set => system.m_Duration = Mathf.Max(0f, value); }
            public bool loop { get => system.m_Looping; set => system.m_Looping = value; }
            public ParticleSystemStopAction stopAction { get => system.m_StopAction; set => system.m_StopAction = value; }
        }

        /// <summary>True from Play until the duration has passed (or Stop); never while the object is inactive.</summary>
        public bool isPlaying => playing && gameObject != null && gameObject.activeInHierarchy;

        /// <summary>Plays this system and the ones below it from the start; one already playing goes on.</summary>
        public void Play()
        {
            foreach (var system in GetComponentsInChildren<ParticleSystem>()) system.PlaySelf();
        }

        /// <summary>Stops this system and the ones below it; each that was playing does its stop action.</summary>
        public void Stop()
        {
            foreach (var system in GetComponentsInChildren<ParticleSystem>()) system.StopSelf();
        }

        void PlaySelf()
        {
            if (playing || IsDestroyed || !gameObject.activeInHierarchy) return;
            playing = true;
            startedAt = Time.time;
            int mine = ++run;
            Player.Schedule(() => Step(mine));
        }

        bool Step(int mine)
        {
            if (mine != run || !playing) return false;
            if (IsDestroyed || !gameObject.activeInHierarchy)
            {
                playing = false;             // deactivated: cleared without a stop action
                return false;
            }
            if (m_Looping || Time.time - startedAt < m_Duration) return true;
            StopSelf();
            return false;
        }

        void StopSelf()
        {
            if (!playing) return;
            playing = false;
            run++;
            if (IsDestroyed || !gameObject.activeInHierarchy) return;
            switch (m_StopAction)
            {
                case ParticleSystemStopAction.Disable: gameObject.SetActive(false); break;
                case ParticleSystemStopAction.Destroy: Destroy(gameObject); break;
                case ParticleSystemStopAction.Callback: SendStopped(); break;
            }
        }

        void SendStopped()
        {
            foreach (var behaviour in GetComponents<MonoBehaviour>())
            {
                if (behaviour.IsDestroyed) continue;
                for (var t = behaviour.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    var method = t.GetMethod("OnParticleSystemStopped",
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                    if (method == null) continue;
                    Player.Guard(() => method.Invoke(behaviour, null));
                    break;
                }
            }
        }
    }
}
