// Stand-in for Cysharp UniTask's Addressables bridge (the Unity async package, AddressablesAsyncExtensions):
// await an AsyncOperationHandle directly or turn it into a UniTask; a failed operation throws its error.
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Cysharp.Threading.Tasks
{
    public static class AddressablesAsyncExtensions
    {
        public static UniTask.Awaiter GetAwaiter(this AsyncOperationHandle handle) => new UniTask.Awaiter(handle.ToUniTask());

        public static TaskAwaiter<T> GetAwaiter<T>(this AsyncOperationHandle<T> handle) => handle.ToUniTask().GetAwaiter();

        /// <summary>Completes when the operation does; an invalid handle gives a completed task.</summary>
        public static UniTask ToUniTask(this AsyncOperationHandle handle, IProgress<float> progress = null, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            if (cancellationToken.IsCancellationRequested) return UniTask.FromCanceled(cancellationToken);
            if (!handle.IsValid()) return UniTask.CompletedTask;
            if (progress != null) handle.Completed += h => progress.Report(1f);
            Task task = handle.Task;
            return new UniTask(cancellationToken.CanBeCanceled ? task.WaitAsync(cancellationToken) : task);
        }

        /// <summary>Completes with the operation's result; an invalid handle throws, as UniTask's does.</summary>
        public static UniTask<T> ToUniTask<T>(this AsyncOperationHandle<T> handle, IProgress<float> progress = null, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            if (cancellationToken.IsCancellationRequested) return new UniTask<T>(Task.FromCanceled<T>(cancellationToken));
            if (!handle.IsValid()) return UniTask.FromResult(handle.Result);
            if (progress != null) handle.Completed += h => progress.Report(1f);
            var task = handle.Task;
            return new UniTask<T>(cancellationToken.CanBeCanceled ? task.WaitAsync(cancellationToken) : task);
        }
    }
}
