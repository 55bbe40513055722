using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using Object = UnityEngine.Object;

/// <summary>
/// Loads addressable assets once per key and keeps their handles, so everything that shows the
/// same asset shares one load; handles are released one by one, all at once, or the least
/// recently used when more than bundleMaxCount are held.
/// </summary>
public class AddressableResourceCache
{
    private const int DEFAULT_COUNT = 8;
    private const int DEFAULT_BUNDLE_MAX_COUNT = 64;

    private class CachedHandle
    {
        public string runtimeKey;
        public AsyncOperationHandle handle;
    }

    private readonly int _bundleMaxCount;
    private readonly Dictionary<string, CachedHandle> _handles;
    /// <summary>
    /// Cache keys, least recently asked for first.
    /// </summary>
    private readonly LinkedList<string> _useOrder = new LinkedList<string>();

    public AddressableResourceCache() : this(DEFAULT_COUNT, DEFAULT_BUNDLE_MAX_COUNT)
    {
    }

    public AddressableResourceCache(int defaultCount, int bundleMaxCount)
    {
        _handles = new Dictionary<string, CachedHandle>(Mathf.Max(0, defaultCount));
        _bundleMaxCount = Mathf.Max(1, bundleMaxCount);
    }

    /// <summary>
    /// The asset for a key (an AssetReference or a string); null when the key is empty or the
    /// load fails.
    /// </summary>
    public async UniTask<T> GetAssetAsync<T>(object key) where T : Object
    {
        string runtimeKey = GetRuntimeKey(key);
        if (string.IsNullOrEmpty(runtimeKey))
        {
            CommonLog.LogError($"AddressableResourceCache GetAssetAsync<{typeof(T).Name}> with an empty key");
            return null;
        }

        string cacheKey = typeof(T).FullName + "|" + runtimeKey;
        if (!_handles.TryGetValue(cacheKey, out var cached))
        {
            cached = new CachedHandle
            {
                runtimeKey = runtimeKey,
                handle = Addressables.LoadAssetAsync<T>(runtimeKey)
            };
            _handles[cacheKey] = cached;
            MarkUsed(cacheKey);
            ReleaseOverMaxCount();
        }
        else
        {
            MarkUsed(cacheKey);
        }

        try
        {
            return await cached.handle.Task as T;
        }
        catch (Exception e)
        {
            CommonLog.LogError($"AddressableResourceCache cannot load {typeof(T).Name} '{runtimeKey}': {e.Message}");
            if (_handles.TryGetValue(cacheKey, out var current) && current == cached)
            {
                _handles.Remove(cacheKey);
                _useOrder.Remove(cacheKey);
                Release(cached.handle);
            }
            return null;
        }
    }

    /// <summary>
    /// Loads as above and passes the asset (null on failure) to onLoaded.
    /// </summary>
    public void GetAssetAsync<T>(object key, Action<T> onLoaded) where T : Object
    {
        LoadThenCall(key, onLoaded).Forget();
    }

    private async UniTaskVoid LoadThenCall<T>(object key, Action<T> onLoaded) where T : Object
    {
        T asset = await GetAssetAsync<T>(key);
        onLoaded?.Invoke(asset);
    }

    /// <summary>
    /// Releases what this cache loaded for the reference, whatever type it was loaded as.
    /// </summary>
    public void TryUnloadAssetHandle(AssetReference assetReference)
    {
        string runtimeKey = GetRuntimeKey(assetReference);
        if (string.IsNullOrEmpty(runtimeKey)) return;

        var keysToRemove = new List<string>();
        foreach (var pair in _handles)
        {
            if (pair.Value.runtimeKey == runtimeKey) keysToRemove.Add(pair.Key);
        }

        foreach (var cacheKey in keysToRemove)
        {
            var cached = _handles[cacheKey];
            _handles.Remove(cacheKey);
            _useOrder.Remove(cacheKey);
            Release(cached.handle);
        }
    }

    /// <summary>
    /// Releases every handle held; loads still running are released when they finish, and the
    /// task completes then.
    /// </summary>
    public async UniTask UnloadAsyncAllAddressable()
    {
        var handles = new List<AsyncOperationHandle>(_handles.Count);
        foreach (var cached in _handles.Values)
        {
            handles.Add(cached.handle);
        }
        _handles.Clear();
        _useOrder.Clear();

        foreach (var handle in handles)
        {
            if (handle.IsValid() && !handle.IsDone)
            {
                try
                {
                    await handle.Task;
                }
                catch (Exception)
                {
                    // A failed load is released like the others.
                }
            }
            if (handle.IsValid()) Addressables.Release(handle);
        }
    }

    private void MarkUsed(string cacheKey)
    {
        _useOrder.Remove(cacheKey);
        _useOrder.AddLast(cacheKey);
    }

    /// <summary>
    /// Releases the least recently used finished handles until at most bundleMaxCount are held.
    /// </summary>
    private void ReleaseOverMaxCount()
    {
        var node = _useOrder.First;
        while (_handles.Count > _bundleMaxCount && node != null)
        {
            var next = node.Next;
            var cached = _handles[node.Value];
            if (cached.handle.IsDone)
            {
                _handles.Remove(node.Value);
                _useOrder.Remove(node);
                Release(cached.handle);
            }
            node = next;
        }
    }

    /// <summary>
    /// A running load is released once it finishes, so whoever awaits it still gets its result.
    /// </summary>
    private static void Release(AsyncOperationHandle handle)
    {
        if (!handle.IsValid()) return;
        if (handle.IsDone)
        {
            Addressables.Release(handle);
            return;
        }
        handle.Completed += finished =>
        {
            if (finished.IsValid()) Addressables.Release(finished);
        };
    }

    private static string GetRuntimeKey(object key)
    {
        if (key is AssetReference assetReference)
        {
            return assetReference.RuntimeKeyIsValid() ? assetReference.RuntimeKey.ToString() : null;
        }
        return key?.ToString();
    }
}
