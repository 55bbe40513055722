// Stand-in for Cinemachine's paths and dolly cart (Unity's Cinemachine package, 2.x):
// CinemachinePathBase (position units, the distance cache), CinemachinePath (Bezier waypoints with
// tangents), CinemachineSmoothPath (tangents computed from the neighbours) and CinemachineDollyCart,
// which moves its transform along its path at m_Speed every frame. Waypoints are in the path's local
// space; a path position (path units) runs from 0 at the first waypoint to one per waypoint after it.
using System;
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachinePathBase : MonoBehaviour
    {
        public enum PositionUnits { PathUnits, Distance, Normalized }

        /// <summary>Samples per path unit of the distance cache.</summary>
        public int m_Resolution = 20;

        // The distance cache, built on demand (QuantumDollyCartSetup reads it by these names): the
        // distance at each pos step, and the pos at each distance step.
        float[] m_DistanceToPos;
        float[] m_PosToDistance;
        int m_CachedSampleSteps;
        float m_PathLength;
        float m_cachedPosStepSize;
        float m_cachedDistanceStepSize;

        public abstract bool Looped { get; }
        protected abstract int WaypointCount { get; }
        protected abstract Vector3 WaypointPosition(int i);
        protected abstract Vector3 WaypointTangent(int i);
        protected abstract float WaypointRoll(int i);

        public float MinPos => 0f;
        public float MaxPos => WaypointCount < 2 ? 0f : Looped ? WaypointCount : WaypointCount - 1;

        public float StandardizePos(float pos)
        {
            var max = MaxPos;
            if (max <= 0f) return 0f;
            if (!Looped) return Mathf.Clamp(pos, 0f, max);
            pos %= max;
            return pos < 0f ? pos + max : pos;
        }

        /// <summary>The segment a position falls in and the fraction along it.</summary>
        int Segment(float pos, out float t)
        {
            pos = StandardizePos(pos);
            var i = (int)Math.Floor(pos);
            var last = (int)MaxPos - 1;
            if (i > last) i = last;
            t = pos - i;
            return i;
        }

        void Controls(int i, out Vector3 p0, out Vector3 p1, out Vector3 p2, out Vector3 p3)
        {
            var j = (i + 1) % WaypointCount;
            p0 = WaypointPosition(i); p3 = WaypointPosition(j);
            p1 = p0 + WaypointTangent(i); p2 = p3 - WaypointTangent(j);
        }

        public Vector3 EvaluatePosition(float pos)
        {
            if (WaypointCount == 0) return transform.position;
            if (WaypointCount == 1) return transform.TransformPoint(WaypointPosition(0));
            var i = Segment(pos, out var t);
            Controls(i, out var p0, out var p1, out var p2, out var p3);
            var u = 1f - t;
            return transform.TransformPoint(u * u * u * p0 + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * p3);
        }

        public Vector3 EvaluateTangent(float pos)
        {
            if (WaypointCount < 2) return transform.forward;
            var i = Segment(pos, out var t);
            Controls(i, out var p0, out var p1, out var p2, out var p3);
            var u = 1f - t;
            var d = 3f * u * u * (p1 - p0) + 6f * u * t * (p2 - p1) + 3f * t * t * (p3 - p2);
            if (d.sqrMagnitude < 1e-10f) d = p3 - p0;
            return transform.TransformDirection(d);
        }

        public Quaternion EvaluateOrientation(float pos)
        {
            var tangent = EvaluateTangent(pos);
            if (tangent.sqrMagnitude < 1e-10f) return transform.rotation;
            float roll = 0f;
            if (WaypointCount > 1)
            {
                var i = Segment(pos, out var t);
                roll = Mathf.Lerp(WaypointRoll(i), WaypointRoll((i + 1) % WaypointCount), t);
            }
            return Quaternion.LookRotation(tangent, transform.up) * Quaternion.Euler(0f, 0f, roll);
        }

        public float PathLength
        {
            get
            {
                // In Cinemachine, a resolution below 1 makes PathLength return 0. This stub raises
                // the resolution to at least one sample per path unit and still measures the path.
                if (m_DistanceToPos == null || m_CachedSampleSteps != Math.Max(1, m_Resolution)) ResamplePath();
                return m_PathLength;
            }
        }

        public void InvalidateDistanceCache()
        {
            m_DistanceToPos = null; m_PosToDistance = null;
            m_CachedSampleSteps = 0; m_PathLength = 0f;
            m_cachedPosStepSize = 0f; m_cachedDistanceStepSize = 0f;
        }

        void ResamplePath()
        {
            var steps = Math.Max(1, m_Resolution);
            var count = Math.Max(1, (int)Math.Round(MaxPos * steps));
            m_cachedPosStepSize = MaxPos / count;
            m_PosToDistance = new float[count + 1];
            var prev = EvaluatePosition(0f);
            for (var i = 1; i <= count; i++)
            {
                var p = EvaluatePosition(i * m_cachedPosStepSize);
                m_PosToDistance[i] = m_PosToDistance[i - 1] + Vector3.Distance(prev, p);
                prev = p;
            }
            m_PathLength = m_PosToDistance[count];
            m_cachedDistanceStepSize = m_PathLength / count;
            m_DistanceToPos = new float[count + 1];
            for (int i = 0, j = 0; i <= count; i++)
            {
                var d = i * m_cachedDistanceStepSize;
                while (j < count - 1 && m_PosToDistance[j + 1] < d) j++;
                var span = m_PosToDistance[j + 1] - m_PosToDistance[j];
                var t = span > 0f ? Mathf.Clamp01((d - m_PosToDistance[j]) / span) : 0f;
                m_DistanceToPos[i] = (j + t) * m_cachedPosStepSize;
            }
            m_CachedSampleSteps = steps;
        }

        static float Lookup(float[] table, float index)
        {
            var last = table.Length - 1;
            if (last <= 0 || index <= 0f) return table[0];
            if (index >= last) return table[last];
            var i = (int)index;
            return Mathf.Lerp(table[i], table[i + 1], index - i);
        }

        /// <summary>A position in the given units, standardized: clamped, or wrapped when looped.</summary>
        public float StandardizeUnit(float pos, PositionUnits units)
        {
            if (units == PositionUnits.PathUnits) return StandardizePos(pos);
            var length = units == PositionUnits.Distance ? PathLength : 1f;
            if (length <= 0f) return 0f;
            if (!Looped) return Mathf.Clamp(pos, 0f, length);
            pos %= length;
            return pos < 0f ? pos + length : pos;
        }

        public float ToNativePathUnits(float pos, PositionUnits units)
        {
            if (units == PositionUnits.PathUnits) return pos;
            var length = PathLength;
            if (length <= 0f || m_cachedDistanceStepSize <= 0f) return 0f;
            var distance = StandardizeUnit(units == PositionUnits.Normalized ? pos : pos / length, PositionUnits.Normalized) * length;
            return Lookup(m_DistanceToPos, distance / m_cachedDistanceStepSize);
        }

        public float FromPathNativeUnits(float pos, PositionUnits units)
        {
            if (units == PositionUnits.PathUnits) return pos;
            var length = PathLength;
            if (length <= 0f || m_cachedPosStepSize <= 0f) return 0f;
            var distance = Lookup(m_PosToDistance, StandardizePos(pos) / m_cachedPosStepSize);
            return units == PositionUnits.Normalized ? distance / length : distance;
        }

        public Vector3 EvaluatePositionAtUnit(float pos, PositionUnits units) => EvaluatePosition(ToNativePathUnits(pos, units));
        public Quaternion EvaluateOrientationAtUnit(float pos, PositionUnits units) => EvaluateOrientation(ToNativePathUnits(pos, units));
    }

    public class CinemachinePath : CinemachinePathBase
    {
        [Serializable]
        public struct Waypoint
        {
            public Vector3 position;
            /// <summary>The Bezier handle: the control points are position ± tangent.</summary>
            public Vector3 tangent;
            public float roll;
        }

        public bool m_Looped;
        public Waypoint[] m_Waypoints = new Waypoint[0];

        public override bool Looped => m_Looped;
        protected override int WaypointCount => m_Waypoints?.Length ?? 0;
        protected override Vector3 WaypointPosition(int i) => m_Waypoints[i].position;
        protected override Vector3 WaypointTangent(int i) => m_Waypoints[i].tangent;
        protected override float WaypointRoll(int i) => m_Waypoints[i].roll;
    }

    public class CinemachineSmoothPath : CinemachinePathBase
    {
        [Serializable]
        public struct Waypoint
        {
            public Vector3 position;
            public float roll;
        }

        public bool m_Looped;
        public Waypoint[] m_Waypoints = new Waypoint[0];

        public override bool Looped => m_Looped;
        protected override int WaypointCount => m_Waypoints?.Length ?? 0;
        protected override Vector3 WaypointPosition(int i) => m_Waypoints[i].position;
        protected override float WaypointRoll(int i) => m_Waypoints[i].roll;

        /// <summary>A Catmull-Rom tangent: a sixth of the chord between the neighbours (the ends use themselves).</summary>
        protected override Vector3 WaypointTangent(int i)
        {
            // Cinemachine's smooth path solves for control points that keep the curve smooth
            // through every waypoint, including its second derivative. This stub instead takes
            // each tangent as a sixth of the chord between the neighbouring waypoints, so the same
            // waypoints can give a somewhat different curve and path length.
            var n = m_Waypoints.Length;
            var prev = m_Looped ? (i + n - 1) % n : Math.Max(0, i - 1);
            var next = m_Looped ? (i + 1) % n : Math.Min(n - 1, i + 1);
            return (m_Waypoints[next].position - m_Waypoints[prev].position) / 6f;
        }
    }

    /// <summary>Moves its transform along m_Path by m_Speed units a second (m_PositionUnits, distance by default).</summary>
    public class CinemachineDollyCart : MonoBehaviour
    {
        public CinemachinePathBase m_Path;
        public CinemachinePathBase.PositionUnits m_PositionUnits = CinemachinePathBase.PositionUnits.Distance;
        public float m_Speed;
        public float m_Position;

        /// <summary>
        /// Cinemachine's cart lets m_UpdateMethod move it in FixedUpdate or LateUpdate instead.
        /// This stub always moves it in Update.
        /// </summary>
        void Update()
        {
            if (m_Path == null) return;
            m_Position = m_Path.StandardizeUnit(m_Position + m_Speed * Time.deltaTime, m_PositionUnits);
            transform.position = m_Path.EvaluatePositionAtUnit(m_Position, m_PositionUnits);
            transform.rotation = m_Path.EvaluateOrientationAtUnit(m_Position, m_PositionUnits);
        }
    }
}
