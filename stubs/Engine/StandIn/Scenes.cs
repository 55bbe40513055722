// Stand-in for Unity's scene loading internals: the host registers what a scene holds (a builder), and
// loads run at the start of the next frame, as Unity's do.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    internal sealed class SceneData
    {
        static int lastHandle;
        public readonly string name;
        public readonly int handle = ++lastHandle;
        public int buildIndex = -1;
        public bool loaded, unloaded;
        public readonly List<GameObject> roots = new List<GameObject>();
        public SceneData(string name) { this.name = name; }
    }

    public static class Scenes
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op, bool unload)> pending = new List<(string, LoadSceneMode, AsyncOperation, bool)>();
        internal static readonly List<SceneData> Loaded = new List<SceneData>();
        static SceneData active, keep, building;

        /// <summary>Registers what the named scene holds: the builder creates its objects when the scene loads.</summary>
        public static void Register(string sceneName, Action builder) => builders[sceneName] = builder;

        internal static bool HasPending => pending.Count > 0;

        internal static SceneData Active
        {
            get => active ??= Open("Untitled");
            set => active = value;
        }

        internal static void Reset()
        {
            pending.Clear();
            Loaded.Clear();
            active = keep = building = null;
            SceneManager.Clear();
        }

        static SceneData Open(string name)
        {
            var s = new SceneData(name) { loaded = true };
            Loaded.Add(s);
            return s;
        }

        internal static IEnumerable<GameObject> AllRoots() =>
            Loaded.Concat(keep == null ? Enumerable.Empty<SceneData>() : new[] { keep }).SelectMany(s => s.roots.ToArray());

        internal static void Place(GameObject go, SceneData scene)
        {
            go.sceneData = scene ?? building ?? Active;
            go.sceneData.roots.Add(go);
        }

        internal static void Remove(GameObject go)
        {
            go.sceneData?.roots.Remove(go);
            go.sceneData = null;
        }

        internal static void KeepOnLoad(GameObject root)
        {
            keep ??= new SceneData("DontDestroyOnLoad") { loaded = true };
            // A child object is ignored silently here. Unity logs a warning, because
            // DontDestroyOnLoad works only on root objects.
            if (root.sceneData == keep || root.transform.parent != null) return;
            root.sceneData?.roots.Remove(root);
            root.sceneData = keep;
            keep.roots.Add(root);
        }

        internal static AsyncOperation Queue(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            pending.Add((name, mode, op, false));
            return op;
        }

        internal static AsyncOperation QueueUnload(string name)
        {
            var op = new AsyncOperation();
            pending.Add((name, LoadSceneMode.Additive, op, true));
            return op;
        }

        internal static void RunPending()
        {
            foreach (var p in pending.ToArray())
            {
                pending.Remove(p);
                // This unloads even the last loaded scene, leaving no active scene. Unity refuses
                // to unload the last loaded scene.
                if (p.unload) Unload(Loaded.FirstOrDefault(s => s.name == p.name));
                else LoadNow(p.name, p.mode);
                p.op.Complete();
            }
        }

        internal static void LoadNow(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var s in Loaded.ToArray()) Unload(s);
            var scene = Open(name);
            if (mode == LoadSceneMode.Single || active == null) active = scene;
            if (builders.TryGetValue(name, out var build))
            {
                building = scene;
                try { Player.Guard(build); }
                finally { building = null; }
            }
            SceneManager.RaiseLoaded(scene, mode);
        }

        static void Unload(SceneData s)
        {
            if (s == null) return;
            foreach (var root in s.roots.ToArray()) root.DestroyTree();
            s.loaded = false;
            s.unloaded = true;
            Loaded.Remove(s);
            if (active == s) active = Loaded.FirstOrDefault();
            SceneManager.RaiseUnloaded(s);
        }
    }
}
