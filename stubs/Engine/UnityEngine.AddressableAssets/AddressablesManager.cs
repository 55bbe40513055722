// Stand-in for the "Addressables Manager" add-on (laicasaane, over com.unity.addressables): a static manager
// whose asset loads give an OperationResult<T> and whose scene loads and unloads go through
// UnityEngine.SceneManagement.SceneManager, finishing when its AsyncOperation is done.
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.AddressableAssets
{
    public static class AddressablesManager
    {
        /// <summary>Loads the asset for the key through Addressables; a failure is logged and gives a result that did not succeed.</summary>
        public static async UniTask<OperationResult<T>> LoadAssetAsync<T>(string key) where T : Object
        {
            try
            {
                var value = await Addressables.LoadAssetAsync<T>(key);
                return new OperationResult<T>(true, value);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return new OperationResult<T>(false, default);
            }
        }

        /// <summary>Loads the named scene. Scenes here activate as they load; priority is passed on.</summary>
        public static SceneOperation LoadSceneAsync(string key, LoadSceneMode loadMode = LoadSceneMode.Single, bool activateOnLoad = true, int priority = 100)
        {
            var operation = SceneManager.LoadSceneAsync(key, loadMode);
            operation.priority = priority;
            return new SceneOperation(operation, () =>
            {
                var scene = SceneManager.GetSceneByName(key);
                return new OperationResult<SceneInstance>(scene.IsValid(), new SceneInstance(scene));
            });
        }

        /// <summary>Unloads the named scene; the result did not succeed when no scene of that name was loaded.</summary>
        public static SceneOperation UnloadSceneAsync(string key, bool autoReleaseHandle = true)
        {
            var scene = SceneManager.GetSceneByName(key);
            bool loaded = scene.isLoaded;
            var operation = SceneManager.UnloadSceneAsync(key);
            return new SceneOperation(operation, () => new OperationResult<SceneInstance>(loaded, new SceneInstance(scene)));
        }
    }

    /// <summary>The outcome of a manager operation: whether it succeeded, and the value.</summary>
    public readonly struct OperationResult<T>
    {
        public OperationResult(bool succeeded, T value)
        {
            Succeeded = succeeded;
            Value = value;
        }

        public bool Succeeded { get; }
        public T Value { get; }
    }

    /// <summary>
    /// A scene load or unload of AddressablesManager: awaitable (giving its result), a UniTask by ToUniTask(),
    /// fire-and-forget by Forget(), and waited on when yielded in a coroutine.
    /// </summary>
    public sealed class SceneOperation : CustomYieldInstruction
    {
        readonly TaskCompletionSource<OperationResult<SceneInstance>> source = new TaskCompletionSource<OperationResult<SceneInstance>>();

        internal SceneOperation(AsyncOperation operation, Func<OperationResult<SceneInstance>> result) =>
            operation.completed += _ => source.TrySetResult(result());

        public bool IsDone => source.Task.IsCompleted;
        public override bool keepWaiting => !IsDone;

        public TaskAwaiter<OperationResult<SceneInstance>> GetAwaiter() => source.Task.GetAwaiter();
        public UniTask<OperationResult<SceneInstance>> ToUniTask() => new UniTask<OperationResult<SceneInstance>>(source.Task);

        /// <summary>Lets the operation run with no one waiting on it.</summary>
        public void Forget() { }
    }
}

namespace AddressableAssets
{
    /// <summary>src imports this namespace of the add-on (LoadingGameSceneController.cs) but names nothing in it.</summary>
    internal static class NamespaceMarker { }
}
