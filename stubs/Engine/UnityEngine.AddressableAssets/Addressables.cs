// Stand-in for Unity Addressables (com.unity.addressables package): loads and instantiations by key or
// AssetReference give what the host registered (StandIn.Wiring), else a blank placeholder of the asked type;
// they finish on a later frame of the host's loop.
using System;
using System.Reflection;
using StandIn;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        /// <summary>
        /// Loads the asset for the key (a string or an AssetReference): the asset the host registered for the
        /// key if it is a TObject, the registered prefab for a GameObject, else a blank placeholder.
        /// </summary>
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            var name = KeyOf(key);
            return Operations.Later(() => Resolve<TObject>(name));
        }

        /// <summary>Fetches what the key's assets depend on; here everything is at hand, so it succeeds on a later frame.</summary>
        public static AsyncOperationHandle DownloadDependenciesAsync(object key, bool autoReleaseHandle = false)
        {
            var name = KeyOf(key);
            return Operations.Later(() => name);
        }

        [Obsolete("We have added Async to the name of all asynchronous methods (UnityUpgradable) -> LoadAssetAsync(*)", false)]
        public static AsyncOperationHandle<TObject> LoadAsset<TObject>(object key) => LoadAssetAsync<TObject>(key);

        /// <summary>Instantiates the prefab for the key under the parent; releasing the handle destroys the instance.</summary>
        public static AsyncOperationHandle<GameObject> InstantiateAsync(object key, Transform parent = null, bool instantiateInWorldSpace = false, bool trackHandle = true)
        {
            var name = KeyOf(key);
            bool parented = !(parent is null);
            var handle = Operations.Later(() =>
            {
                var prefab = Resolve<GameObject>(name);
                if (!parented) return Object.Instantiate(prefab);
                if (parent == null) throw new InvalidOperationException($"InstantiateAsync({name}): the parent was destroyed before the instance was made.");
                return Object.Instantiate(prefab, parent, instantiateInWorldSpace);
            });
            var op = handle.op;
            op.onRelease = () => { if (op.result != null) Object.Destroy(op.result); };
            return handle;
        }

        public static void Release<TObject>(AsyncOperationHandle<TObject> handle) => Release((AsyncOperationHandle)handle);

        /// <summary>Releases the handle (it turns invalid); for an instantiation this destroys the instance.</summary>
        public static void Release(AsyncOperationHandle handle)
        {
            if (!handle.IsValid()) throw Operation.Invalid();
            handle.op.Release();
        }

        /// <summary>Releases an instantiation's handle, destroying its instance.</summary>
        public static bool ReleaseInstance(AsyncOperationHandle handle)
        {
            Release(handle);
            return true;
        }

        // ---- what a key gives -------------------------------------------------------------------------

        internal static string KeyOf(object key) => key is AssetReference reference ? reference.RuntimeKey?.ToString() ?? "" : key?.ToString() ?? "";

        internal static T Resolve<T>(string key)
        {
            var registered = Wiring.FindAsset(key);
            if (registered is T asset) return asset;
            if (typeof(T) == typeof(GameObject)) return (T)(object)(Wiring.Prefab(key) ?? EmptyPrefab(key));
            if (typeof(Component).IsAssignableFrom(typeof(T)))
            {
                var prefab = registered as GameObject ?? Wiring.Prefab(key);
                return prefab == null ? default : (T)(object)prefab.GetComponent(typeof(T));
            }
            var placeholder = Placeholder(typeof(T), key);
            if (placeholder == null) Debug.LogWarning($"Addressables: no asset of type {typeof(T).Name} for key '{key}', and no placeholder can be made.");
            return placeholder is T made ? made : default;
        }

        /// <summary>A blank asset of the type, named after the key; null when the type cannot be made.</summary>
        static object Placeholder(Type type, string key)
        {
            if (type == typeof(Sprite)) return Sprite.Create(key);
            if (typeof(ScriptableObject).IsAssignableFrom(type)) return type.IsAbstract ? null : Wiring.Asset(type);
            if (type == typeof(Texture2D)) return new Texture2D(256, 256) { name = key };
            if (type == typeof(Material)) return new Material((Material)null) { name = key };
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var made = (Object)Activator.CreateInstance(type, true);
            made.name = key;
            return made;
        }

        /// <summary>An empty prefab asset named after the key: in no scene, getting no messages.</summary>
        static GameObject EmptyPrefab(string key)
        {
            var go = new GameObject(key);
            go.isAsset = true;
            Scenes.Remove(go);
            return go;
        }
    }
}
