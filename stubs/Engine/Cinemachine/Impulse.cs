// Stand-in for Cinemachine's impulse system (Unity's Cinemachine package, 2.x): SignalSourceAsset,
// CinemachineImpulseDefinition, CinemachineImpulseSource and CinemachineImpulseManager. A source's
// GenerateImpulse starts an event of its channel at its position; the manager sums, for a listener's
// place, every live event of the listened channels: the signal (the raw signal asset, else a 10 Hz
// sway along the velocity) scaled by the velocity's size, the gain, a linear fade over the duration
// and the distance (full within m_ImpactRadius, none past m_ImpactRadius + m_DissipationDistance).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cinemachine
{
    /// <summary>A shake signal: position and rotation at a time since the signal began.</summary>
    public abstract class SignalSourceAsset : ScriptableObject
    {
        public abstract float SignalDuration { get; }
        public abstract void GetSignal(float timeSinceSignalStart, out Vector3 pos, out Quaternion rot);
    }

    [Serializable]
    public class CinemachineImpulseDefinition
    {
        [CinemachineImpulseChannelProperty] public int m_ImpulseChannel = 1;
        public SignalSourceAsset m_RawSignal;
        public float m_AmplitudeGain = 1f;
        public float m_FrequencyGain = 1f;
        public float m_Duration = 1f;
        public float m_ImpactRadius = 100f;
        public float m_DissipationDistance = 100f;

        public void CreateEvent(Vector3 position, Vector3 velocity) =>
            CinemachineImpulseManager.Instance.Add(new CinemachineImpulseManager.ImpulseEvent(this, position, velocity, Time.time));

        internal void Signal(float time, out Vector3 pos, out Quaternion rot, Vector3 velocity)
        {
            var t = time * m_FrequencyGain;
            if (m_RawSignal != null)
            {
                m_RawSignal.GetSignal(t, out pos, out rot);
                var size = velocity.magnitude;
                pos *= size;
                rot = Quaternion.SlerpUnclamped(Quaternion.identity, rot, size);
            }
            else
            {
                pos = velocity * Mathf.Cos(2f * Mathf.PI * 10f * t);
                rot = Quaternion.identity;
            }
        }
    }

    public class CinemachineImpulseSource : MonoBehaviour
    {
        public CinemachineImpulseDefinition m_ImpulseDefinition = new CinemachineImpulseDefinition();
        /// <summary>The velocity of GenerateImpulse(force), times the force.</summary>
        public Vector3 m_DefaultVelocity = Vector3.down;

        public void GenerateImpulseAt(Vector3 position, Vector3 velocity) => m_ImpulseDefinition.CreateEvent(position, velocity);
        public void GenerateImpulse(float force) => GenerateImpulseAt(transform.position, m_DefaultVelocity * force);
    }

    public class CinemachineImpulseManager
    {
        static CinemachineImpulseManager instance;
        public static CinemachineImpulseManager Instance => instance ??= new CinemachineImpulseManager();

        readonly List<ImpulseEvent> events = new List<ImpulseEvent>();

        internal sealed class ImpulseEvent
        {
            readonly CinemachineImpulseDefinition definition;
            readonly Vector3 position, velocity;
            readonly float start, duration;
            public readonly int channel;

            public ImpulseEvent(CinemachineImpulseDefinition definition, Vector3 position, Vector3 velocity, float start)
            {
                this.definition = definition; this.position = position; this.velocity = velocity; this.start = start;
                channel = definition.m_ImpulseChannel;
                duration = definition.m_RawSignal != null && definition.m_RawSignal.SignalDuration > 0f
                    ? definition.m_RawSignal.SignalDuration / Mathf.Max(definition.m_FrequencyGain, 1e-4f) : definition.m_Duration;
            }

            public bool Expired(float now) => now < start || now - start > duration;

            public bool Sample(float now, Vector3 at, bool distance2D, out Vector3 pos, out Quaternion rot)
            {
                pos = Vector3.zero; rot = Quaternion.identity;
                var offset = at - position;
                if (distance2D) offset.z = 0f;
                var beyond = offset.magnitude - definition.m_ImpactRadius;
                var reach = beyond <= 0f ? 1f : definition.m_DissipationDistance > 0f ? 1f - beyond / definition.m_DissipationDistance : 0f;
                if (reach <= 0f) return false;
                var age = now - start;
                var scale = reach * definition.m_AmplitudeGain * (duration > 0f ? 1f - age / duration : 0f);
                definition.Signal(age, out var p, out var r, velocity);
                pos = p * scale;
                rot = Quaternion.SlerpUnclamped(Quaternion.identity, r, scale);
                return true;
            }
        }

        internal void Add(ImpulseEvent e) => events.Add(e);

        /// <summary>The summed impulse at a place for the channels in the mask; false when no live event reaches it.</summary>
        public bool GetImpulseAt(Vector3 listenerLocation, bool distance2D, int channelMask, out Vector3 pos, out Quaternion rot)
        {
            pos = Vector3.zero; rot = Quaternion.identity;
            var now = Time.time;
            events.RemoveAll(e => e.Expired(now));
            var any = false;
            foreach (var e in events)
                if ((e.channel & channelMask) != 0 && e.Sample(now, listenerLocation, distance2D, out var p, out var r))
                {
                    pos += p; rot *= r; any = true;
                }
            return any;
        }
    }
}
