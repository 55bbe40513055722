// Stand-in for Cysharp UniTask (the Unity async package): extension methods, completion sources,
// cancellation helpers and the timeout controller, timed by the host's frame loop.
using System;
using System.Threading;
using System.Threading.Tasks;
using StandIn;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public static class UniTaskExtensions
    {
        public static void Forget(this UniTask task) => Watch(task.AsTask());
        public static void Forget<T>(this UniTask<T> task) => Watch(task.AsTask());

        static void Watch(Task task) =>
            task.ContinueWith(t => UniTaskScheduler.PublishUnobservedTaskException(t.Exception.InnerException),
                CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);

        public static UniTask AsUniTask(this Task task) => new UniTask(task);
        public static UniTask<T> AsUniTask<T>(this Task<T> task) => new UniTask<T>(task);
        public static UniTask AsUniTask<T>(this UniTask<T> task) => task;

        public static async UniTask AttachExternalCancellation(this UniTask task, CancellationToken cancellationToken) =>
            await task.AsTask().WaitAsync(cancellationToken);

        public static async UniTask<T> AttachExternalCancellation<T>(this UniTask<T> task, CancellationToken cancellationToken) =>
            await task.AsTask().WaitAsync(cancellationToken);

        /// <summary>True when the task was cancelled, instead of throwing.</summary>
        public static async UniTask<bool> SuppressCancellationThrow(this UniTask task)
        {
            try { await task; return false; }
            catch (OperationCanceledException) { return true; }
        }

        public static async UniTask<(bool IsCanceled, T Result)> SuppressCancellationThrow<T>(this UniTask<T> task)
        {
            try { return (false, await task); }
            catch (OperationCanceledException) { return (true, default); }
        }

        /// <summary>Throws TimeoutException when the task is not done within the simulated time.</summary>
        public static async UniTask Timeout(this UniTask task, TimeSpan timeout, DelayType delayType = DelayType.DeltaTime)
        {
            using var cts = new CancellationTokenSource();
            var delay = UniTask.Delay((int)timeout.TotalMilliseconds, delayType, PlayerLoopTiming.Update, cts.Token);
            var first = await UniTask.WhenAny(task, delay);
            if (first == 1) throw new TimeoutException("Exceed Timeout:" + timeout);
            cts.Cancel();
            await task;
        }

        /// <summary>
        /// The progress and timing arguments are ignored here, so no progress is ever reported and
        /// completion is only polled through UniTask.Until; in UniTask the operation's progress is
        /// reported to the IProgress while it runs, checked at the given timing.
        /// </summary>
        public static UniTask ToUniTask(this AsyncOperation operation, IProgress<float> progress = null, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => operation.isDone ? UniTask.CompletedTask : UniTask.Until(() => operation.isDone, cancellationToken);

        public static UniTask.Awaiter GetAwaiter(this AsyncOperation operation) => new UniTask.Awaiter(operation.ToUniTask());

        public static CancellationToken GetCancellationTokenOnDestroy(this MonoBehaviour monoBehaviour) => monoBehaviour.destroyCancellationToken;
        public static CancellationToken GetCancellationTokenOnDestroy(this Component component) =>
            component.GetComponent<DestroyTrigger>()?.destroyCancellationToken ?? component.gameObject.AddComponent<DestroyTrigger>().destroyCancellationToken;
        public static CancellationToken GetCancellationTokenOnDestroy(this GameObject gameObject) => gameObject.transform.GetCancellationTokenOnDestroy();

        sealed class DestroyTrigger : MonoBehaviour { }
    }

    public readonly partial struct UniTask
    {
        public readonly struct Awaiter : System.Runtime.CompilerServices.ICriticalNotifyCompletion
        {
            readonly System.Runtime.CompilerServices.TaskAwaiter inner;
            public Awaiter(UniTask task) => inner = task.GetAwaiter();
            public bool IsCompleted => inner.IsCompleted;
            public void GetResult() => inner.GetResult();
            public void OnCompleted(Action continuation) => inner.OnCompleted(continuation);
            public void UnsafeOnCompleted(Action continuation) => inner.UnsafeOnCompleted(continuation);
        }
    }

    public static class CancellationTokenSourceExtensions
    {
        /// <summary>Cancels the source after the delay in the frame loop's time; disposing the result stops it.</summary>
        public static IDisposable CancelAfterSlim(this CancellationTokenSource cts, int millisecondsDelay, DelayType delayType = DelayType.DeltaTime, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update)
        {
            // The delayTiming argument is ignored here, so the check runs wherever Player.Schedule
            // runs its callbacks; in UniTask it runs in the given player-loop timing.
            var stop = new CancellationTokenSource();
            var clock = UniTask.Clock(delayType);
            float end = clock() + millisecondsDelay / 1000f;
            Player.Schedule(() =>
            {
                if (stop.IsCancellationRequested) return false;
                if (clock() < end) return true;
                try { cts.Cancel(); } catch (ObjectDisposedException) { }
                return false;
            });
            return stop;
        }

        public static IDisposable CancelAfterSlim(this CancellationTokenSource cts, TimeSpan delay, DelayType delayType = DelayType.DeltaTime, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update)
            => cts.CancelAfterSlim((int)delay.TotalMilliseconds, delayType, delayTiming);
    }

    public class UniTaskCompletionSource
    {
        readonly TaskCompletionSource<bool> source = new TaskCompletionSource<bool>();
        public UniTask Task => new UniTask(source.Task);
        public bool TrySetResult() => source.TrySetResult(true);
        public bool TrySetCanceled(CancellationToken cancellationToken = default) => source.TrySetCanceled(cancellationToken);
        public bool TrySetException(Exception exception) => source.TrySetException(exception);
    }

    public class UniTaskCompletionSource<T>
    {
        readonly TaskCompletionSource<T> source = new TaskCompletionSource<T>();
        public UniTask<T> Task => new UniTask<T>(source.Task);
        public bool TrySetResult(T result) => source.TrySetResult(result);
        public bool TrySetCanceled(CancellationToken cancellationToken = default) => source.TrySetCanceled(cancellationToken);
        public bool TrySetException(Exception exception) => source.TrySetException(exception);
    }

    /// <summary>One reusable timeout: Timeout gives a token cancelled after the time, Reset stops the timer.</summary>
    public sealed class TimeoutController : IDisposable
    {
        readonly DelayType delayType;
        CancellationTokenSource source;
        IDisposable timer;

        public TimeoutController(DelayType delayType = DelayType.DeltaTime) => this.delayType = delayType;

        public CancellationToken Timeout(TimeSpan timeout) => Timeout((int)timeout.TotalMilliseconds);

        public CancellationToken Timeout(int millisecondsTimeout)
        {
            if (source == null || source.IsCancellationRequested) source = new CancellationTokenSource();
            timer?.Dispose();
            timer = source.CancelAfterSlim(millisecondsTimeout, delayType);
            return source.Token;
        }

        public bool IsTimeout() => source != null && source.IsCancellationRequested;

        public void Reset()
        {
            timer?.Dispose();
            timer = null;
        }

        public void Dispose()
        {
            Reset();
            source?.Dispose();
        }
    }
}
