// Stand-in for UnityEngine.Object (Unity engine): names, instantiation, destruction and the rule that a
// destroyed object compares equal to null.
using System;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int lastId;
        readonly int instanceId = --lastId;
        string objectName = "";
        bool destroyed;

        public Object() => Loop.Track(this);

        internal bool IsDestroyed => destroyed;
        internal virtual void MarkDestroyed() => destroyed = true;

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => objectName;
        internal virtual void SetName(string value) => objectName = value ?? "";

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() => instanceId;
        public override int GetHashCode() => instanceId;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override string ToString() => $"{name} ({GetType().FullName})";

        static bool IsNull(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object exists) => !IsNull(exists);

        // ---- instantiation --------------------------------------------------------------------

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
            => (T)Cloner.Clone(original, parent, instantiateInWorldSpace, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)Cloner.Clone(original, null, false, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => (T)Cloner.Clone(original, parent, false, (position, rotation));
        public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, null);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, null);

        // ---- destruction ----------------------------------------------------------------------

        /// <summary>Destroys the object after the current frame's updates, or after t seconds.</summary>
        public static void Destroy(Object obj, float t = 0f) => Loop.Destroy(obj, t);
        public static void DestroyImmediate(Object obj) => Loop.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // The target's whole hierarchy is kept from its root, even when the target sits below
            // the root. Unity keeps only root objects, and for a child it logs a warning and does
            // nothing else.
            if (go != null) Scenes.KeepOnLoad(go.transform.root.gameObject);
        }

        // ---- finding --------------------------------------------------------------------------

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => FindObjectsOfType<T>(includeInactive).FirstOrDefault();

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
                return Scenes.AllRoots().SelectMany(r => r.transform.Descendants()).Select(t => t.gameObject)
                    .Where(g => includeInactive || g.activeInHierarchy).Cast<T>().ToArray();
            return Scenes.AllRoots().SelectMany(r => r.GetComponentsInChildren<T>(includeInactive)).ToArray();
        }
    }
}
