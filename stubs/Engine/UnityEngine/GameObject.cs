// Stand-in for UnityEngine.GameObject (Unity engine): components, activation and the scene it lives in.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeFlag = true;
        internal SceneData sceneData;
        /// <summary>Set on a prefab asset: it lives in no scene and gets no messages.</summary>
        internal bool isAsset;
        Transform transformComponent;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Array.Empty<Type>()) { }

        public GameObject(string name, params Type[] components) : this(name, components, null) { }

        internal GameObject(string name, Type[] components, SceneData scene)
        {
            this.name = name;
            var rect = components.Contains(typeof(RectTransform));
            transformComponent = rect ? new RectTransform() : new Transform();
            Attach(transformComponent);
            Scenes.Place(this, scene);
            foreach (var type in components.Where(t => t != typeof(RectTransform) && t != typeof(Transform)))
                AddComponent(type);
        }

        public Transform transform => transformComponent;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is taken and compared as is. Unity rejects a tag that is not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// A value outside 0 to 31 is stored here. Unity refuses it.
        /// </summary>
        public int layer { get; set; }
        public bool CompareTag(string other) => tag == other;

        public Scene scene => new Scene(transform.root.gameObject.sceneData);

        // ---- activation -----------------------------------------------------------------------

        public bool activeSelf => activeFlag;

        public bool activeInHierarchy =>
            activeFlag && !IsDestroyed && !isAsset && (transform.parent == null ? sceneData != null : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // On a destroyed object this returns quietly. Unity throws MissingReferenceException
            // instead.
            if (activeFlag == value || IsDestroyed) return;
            bool before = activeInHierarchy;
            activeFlag = value;
            ActivityChanged(before);
        }

        /// <summary>Sends Awake/OnEnable or OnDisable through the subtree when its activity in the hierarchy changed.</summary>
        internal void ActivityChanged(bool before)
        {
            bool now = activeInHierarchy;
            if (before != now) Propagate(transform, now);
        }

        static void Propagate(Transform t, bool now)
        {
            foreach (var c in t.gameObject.components.ToArray())
                if (now) Loop.Activate(c); else Loop.Deactivate(c);
            foreach (var child in t.Children().ToArray())
                if (child.gameObject.activeSelf) Propagate(child, now);
        }

        // ---- components -----------------------------------------------------------------------

        void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(RectTransform) && transformComponent is not RectTransform)
            {
                var rect = new RectTransform();
                transformComponent.MoveTo(rect);
                components[components.IndexOf(transformComponent)] = rect;
                rect.owner = this;
                transformComponent = rect;
                return rect;
            }
            // RequireComponent and DisallowMultipleComponent are not looked at here. No required
            // component is added, and a second copy of a single-instance component is attached.
            // Unity adds the required ones and refuses the copy.
            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            if (activeInHierarchy) Loop.Activate(component);
            return component;
        }

        /// <summary>Adds a component without messages; the caller activates it when its fields are set.</summary>
        internal Component AddComponentQuiet(Type componentType)
        {
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform))
                return componentType == typeof(RectTransform) ? AddComponent(componentType) : transformComponent;
            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            return component;
        }

        internal void RemoveComponent(Component component)
        {
            Loop.EndComponent(component);
            components.Remove(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(components.OfType<T>()); }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            transform.Descendants().Select(t => t.gameObject).Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).ToArray();

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            results.AddRange(GetComponentsInChildren<T>(includeInactive));
        }

        public T GetComponentInParent<T>(bool includeInactive = false) => GetComponentsInParent<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            for (var t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) found.AddRange(t.gameObject.components.OfType<T>());
            return found.ToArray();
        }

        // ---- destruction ----------------------------------------------------------------------

        internal void DestroyTree()
        {
            if (IsDestroyed) return;
            foreach (var child in transform.Children().ToArray()) child.gameObject.DestroyTree();
            foreach (var c in components.ToArray()) Loop.EndComponent(c);
            transform.DetachFromParent();
            Scenes.Remove(this);
            MarkDestroyed();
        }

        /// <summary>
        /// This compares the whole name only. Unity also treats a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) =>
            FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name);
    }
}
