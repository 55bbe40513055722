// Stand-in for Unity's 3D physics (Unity engine): Physics, PhysicsScene, Rigidbody, ForceMode,
// Collider and BoxCollider, RaycastHit, QueryTriggerInteraction. A plain simulation: each frame a
// non-kinematic body takes gravity and its forces and moves by its velocity; the body is a point that
// stops on the first collider its path meets and slides along it. Raycasts test the box colliders on
// the active objects of the loaded scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1 }

    /// <summary>Whether a query hits trigger colliders: UseGlobal does (the global setting's default), Ignore does not.</summary>
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1 }

    public static class Physics
    {
        /// <summary>Acceleration of every body that uses gravity.</summary>
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        /// <summary>While false, bodies do not move by themselves.</summary>
        public static bool autoSimulation { get; set; } = true;

        /// <summary>The closest hits along the ray, nearest first, against the enabled colliders of the loaded scenes.</summary>
        internal static List<RaycastHit> RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask,
            QueryTriggerInteraction triggers, Func<Collider, bool> skip = null)
        {
            var hits = new List<RaycastHit>();
            if (direction.sqrMagnitude < 1e-12f) return hits;
            var dir = direction.normalized;
            foreach (var collider in Object.FindObjectsOfType<Collider>())
            {
                if (collider.isTrigger && triggers == QueryTriggerInteraction.Ignore) continue;
                if ((layerMask & (1 << collider.gameObject.layer)) == 0) continue;
                if (skip != null && skip(collider)) continue;
                if (collider.Raycast(origin, dir, maxDistance, out var hit)) hits.Add(hit);
            }
            hits.Sort((a, b) => a.m_Distance.CompareTo(b.m_Distance));
            return hits;
        }
    }

    /// <summary>The physics world of a scene; the loaded scenes share one.</summary>
    public struct PhysicsScene
    {
        /// <summary>Fills results with the hits along the ray, nearest first, and returns how many.</summary>
        public int Raycast(Vector3 origin, Vector3 direction, RaycastHit[] raycastHits, float maxDistance = float.PositiveInfinity,
            int layerMask = -5, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            if (raycastHits == null) return 0;
            var hits = Physics.RaycastAll(origin, direction, maxDistance, layerMask, queryTriggerInteraction);
            int n = Math.Min(hits.Count, raycastHits.Length);
            for (int i = 0; i < n; i++) raycastHits[i] = hits[i];
            return n;
        }
    }

    /// <summary>Where a ray met a collider: the surface's normal there (the point, distance and collider are kept within the engine).</summary>
    public struct RaycastHit
    {
        internal Vector3 m_Point, m_Normal;
        internal float m_Distance;
        internal Collider m_Collider;

        public Vector3 normal => m_Normal;
    }

    /// <summary>A shape that rays and bodies meet; a trigger is passed through by bodies and by queries that ignore triggers.</summary>
    public abstract class Collider : Component
    {
        [SerializeField] bool m_IsTrigger;

        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }

        /// <summary>The point where the ray (unit direction) enters the shape within maxDistance; a ray that starts inside misses.</summary>
        internal abstract bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hit);
    }

    /// <summary>A box of the given size around center, in its object's space (rotated and scaled with it).</summary>
    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Size; set => m_Size = value; }

        internal override bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            var t = transform;
            // The ray in the box's space: the parameter along it stays the world distance.
            var lo = t.InverseTransformPoint(origin) - m_Center;
            var ld = t.InverseTransformPoint(origin + direction) - m_Center - lo;
            float[] o = { lo.x, lo.y, lo.z }, d = { ld.x, ld.y, ld.z }, half = { m_Size.x / 2, m_Size.y / 2, m_Size.z / 2 };
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            int axis = -1;
            float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                float h = Mathf.Abs(half[i]);
                if (Mathf.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < -h || o[i] > h) return false;
                    continue;
                }
                float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
                float s = -1f;
                if (t1 > t2) { (t1, t2) = (t2, t1); s = 1f; }
                if (t1 > tMin) { tMin = t1; axis = i; sign = s; }
                if (t2 < tMax) tMax = t2;
                if (tMin > tMax) return false;
            }
            if (tMin < 0f || axis < 0) return false;      // behind the origin, or the ray starts inside the box
            float at = tMin;
            if (at > maxDistance) return false;
            var local = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
            hit.m_Point = origin + direction * at;
            hit.m_Normal = t.TransformDirection(local).normalized;
            hit.m_Distance = at;
            hit.m_Collider = this;
            return true;
        }
    }

    /// <summary>
    /// A body moved by the plain simulation: once a frame, unless kinematic or Physics.autoSimulation is
    /// off, it takes gravity (when useGravity) and the forces added since, then moves by its velocity.
    /// The body is a point: it stops where its path meets a collider (not one on its object or below it),
    /// keeps the velocity along the surface and slides on.
    /// </summary>
    public class Rigidbody : Component
    {
        [SerializeField] bool m_UseGravity = true;
        [SerializeField] bool m_IsKinematic;

        Vector3 velocityNow, accelerationToAdd, velocityToAdd;

        public Rigidbody() => Player.Schedule(Step);

        public bool useGravity { get => m_UseGravity; set => m_UseGravity = value; }

        public bool isKinematic
        {
            get => m_IsKinematic;
            set
            {
                m_IsKinematic = value;
                if (value) { accelerationToAdd = velocityToAdd = Vector3.zero; }
            }
        }

        public Vector3 velocity { get => velocityNow; set => velocityNow = value; }

        /// <summary>The body's rotation is its object's.</summary>
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        /// <summary>Adds a continuous force or an impulse (the mass is 1); it acts at the next step.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (m_IsKinematic) return;
            if (mode == ForceMode.Impulse) velocityToAdd += force;
            else accelerationToAdd += force;
        }

        bool Step()
        {
            if (IsDestroyed) return false;
            if (gameObject == null || !gameObject.activeInHierarchy || m_IsKinematic || !Physics.autoSimulation) return true;
            float dt = Time.deltaTime;
            if (dt <= 0f) return true;
            var acceleration = accelerationToAdd + (m_UseGravity ? Physics.gravity : Vector3.zero);
            velocityNow += velocityToAdd + acceleration * dt;
            accelerationToAdd = velocityToAdd = Vector3.zero;
            Move(velocityNow * dt);
            return true;
        }

        void Move(Vector3 displacement)
        {
            var at = transform.position;
            for (int i = 0; i < 3 && displacement.sqrMagnitude > 1e-12f; i++)
            {
                float length = displacement.magnitude;
                var hit = Physics.RaycastAll(at, displacement, length, ~0, QueryTriggerInteraction.Ignore,
                    c => c.transform.IsChildOf(transform))
                    .Cast<RaycastHit?>().FirstOrDefault();
                if (hit == null) { at += displacement; break; }
                var n = hit.Value.m_Normal;
                at = hit.Value.m_Point + n * 1e-4f;
                var rest = displacement * (1f - hit.Value.m_Distance / length);
                displacement = rest - n * Mathf.Min(0f, Vector3.Dot(rest, n));
                velocityNow -= n * Mathf.Min(0f, Vector3.Dot(velocityNow, n));
            }
            transform.position = at;
        }
    }
}
