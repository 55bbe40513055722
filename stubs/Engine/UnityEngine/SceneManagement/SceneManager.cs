// Stand-in for UnityEngine.SceneManagement (Unity engine): scenes by name, whose content is what the host
// registered for that name (StandIn.Scenes.Register), else empty.
using System;
using System.Linq;
using StandIn;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public enum UnloadSceneOptions { None, UnloadAllEmbeddedSceneObjects }

    public struct Scene : IEquatable<Scene>
    {
        internal readonly SceneData data;
        internal Scene(SceneData data) => this.data = data;

        public string name => data?.name;
        /// <summary>
        /// The path is always built from the name under Assets/Scenes, unlike Unity, which gives
        /// the scene asset's actual path wherever it lies.
        /// </summary>
        public string path => data == null ? null : "Assets/Scenes/" + data.name + ".unity";
        public int handle => data?.handle ?? 0;
        public int buildIndex => data?.buildIndex ?? -1;
        public bool isLoaded => data != null && data.loaded;
        public bool IsValid() => data != null && !data.unloaded;
        public int rootCount => data?.roots.Count ?? 0;
        public GameObject[] GetRootGameObjects() => data?.roots.ToArray() ?? Array.Empty<GameObject>();
        /// <summary>The scene's physics world: the one the loaded scenes share.</summary>
        public PhysicsScene GetPhysicsScene() => default;

        public bool Equals(Scene other) => data == other.data;
        public override bool Equals(object obj) => obj is Scene s && Equals(s);
        public override int GetHashCode() => handle;
        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static int sceneCount => Scenes.Loaded.Count;
        public static Scene GetActiveScene() => new Scene(Scenes.Active);
        public static Scene GetSceneAt(int index) => new Scene(Scenes.Loaded[index]);
        /// <summary>
        /// Only the bare name matches here, unlike Unity, which also accepts the scene's full path;
        /// no match gives a Scene with no data, which is not valid.
        /// </summary>
        public static Scene GetSceneByName(string name) => new Scene(Scenes.Loaded.FirstOrDefault(s => s.name == name));

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            var before = Scenes.Active;
            Scenes.Active = scene.data;
            if (before != scene.data) activeSceneChanged?.Invoke(new Scene(before), scene);
            return true;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Scenes.Queue(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Scenes.Queue(sceneName, mode);
        public static AsyncOperation UnloadSceneAsync(string sceneName) => Scenes.QueueUnload(sceneName);
        public static AsyncOperation UnloadSceneAsync(Scene scene) => Scenes.QueueUnload(scene.name);

        internal static void RaiseLoaded(SceneData s, LoadSceneMode mode) => sceneLoaded?.Invoke(new Scene(s), mode);
        internal static void RaiseUnloaded(SceneData s) => sceneUnloaded?.Invoke(new Scene(s));
        internal static void Clear() { sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }
    }
}
