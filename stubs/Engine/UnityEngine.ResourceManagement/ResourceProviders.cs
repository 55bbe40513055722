// Stand-in for Unity ResourceManager's resource providers (com.unity.addressables package, ResourceManagement):
// SceneInstance, the result of an addressable scene load or unload.
using UnityEngine.SceneManagement;

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public struct SceneInstance
    {
        internal SceneInstance(Scene scene) => Scene = scene;

        /// <summary>The scene that was loaded (or unloaded).</summary>
        public Scene Scene { get; }
    }
}
