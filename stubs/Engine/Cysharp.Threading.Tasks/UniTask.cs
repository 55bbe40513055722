// Stand-in for Cysharp UniTask (the Unity async package): UniTask, UniTask<T> and UniTaskVoid over Task,
// with waits timed by the host's frame loop (StandIn.Player) and continuations on the loop's thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks.CompilerServices;
using StandIn;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public enum PlayerLoopTiming { Initialization, EarlyUpdate, FixedUpdate, PreUpdate, Update, PreLateUpdate, PostLateUpdate, TimeUpdate, LastUpdate }
    public enum DelayType { DeltaTime, UnscaledDeltaTime, Realtime }
    public enum UniTaskStatus { Pending, Succeeded, Faulted, Canceled }

    public readonly struct AsyncUnit : IEquatable<AsyncUnit>
    {
        public static readonly AsyncUnit Default = new AsyncUnit();
        public bool Equals(AsyncUnit other) => true;
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly partial struct UniTask
    {
        readonly Task task;
        public UniTask(Task task) => this.task = task;

        internal Task AsTask() => task ?? Task.CompletedTask;
        public UniTaskStatus Status => StatusOf(AsTask());
        public TaskAwaiter GetAwaiter() => AsTask().GetAwaiter();

        internal static UniTaskStatus StatusOf(Task t) =>
            t.IsCanceled ? UniTaskStatus.Canceled : t.IsFaulted ? UniTaskStatus.Faulted : t.IsCompleted ? UniTaskStatus.Succeeded : UniTaskStatus.Pending;

        public static readonly UniTask CompletedTask = new UniTask(Task.CompletedTask);
        public static UniTask<T> FromResult<T>(T value) => new UniTask<T>(Task.FromResult(value));
        public static UniTask FromCanceled(CancellationToken token = default) => new UniTask(Task.FromCanceled(token.IsCancellationRequested ? token : new CancellationToken(true)));
        public static UniTask FromException(Exception e) => new UniTask(Task.FromException(e));

        // ---- waits on the frame loop -------------------------------------------------------------

        /// <summary>Completes on the first frame, after this one, at which done() holds.</summary>
        internal static UniTask Until(Func<bool> done, CancellationToken token)
        {
            if (token.IsCancellationRequested) return FromCanceled(token);
            var source = new TaskCompletionSource<bool>();
            int frame = Time.frameCount;
            Player.Schedule(() =>
            {
                if (source.Task.IsCompleted) return false;
                if (token.IsCancellationRequested) { source.TrySetCanceled(token); return false; }
                if (Time.frameCount <= frame) return true;
                try
                {
                    if (!done()) return true;
                    source.TrySetResult(true);
                }
                catch (Exception e) { source.TrySetException(e); }
                return false;
            });
            return new UniTask(source.Task);
        }

        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => Delay(millisecondsDelay, ignoreTimeScale ? DelayType.UnscaledDeltaTime : DelayType.DeltaTime, delayTiming, cancellationToken);

        public static UniTask Delay(TimeSpan delayTimeSpan, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => Delay((int)delayTimeSpan.TotalMilliseconds, ignoreTimeScale, delayTiming, cancellationToken);

        /// <summary>
        /// The delayTiming argument is ignored: every wait is checked once a frame on the host's
        /// loop, where UniTask runs it at the given player-loop timing. A negative delay is not
        /// refused here, while UniTask throws ArgumentOutOfRangeException for it.
        /// </summary>
        public static UniTask Delay(int millisecondsDelay, DelayType delayType, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            var clock = Clock(delayType);
            float end = clock() + millisecondsDelay / 1000f;
            return Until(() => clock() >= end - 1e-5f, cancellationToken);
        }

        /// <summary>
        /// Realtime reads Time.unscaledTime here, whereas UniTask times a Realtime delay with a
        /// stopwatch, apart from the frame clock.
        /// </summary>
        internal static Func<float> Clock(DelayType type) => type == DelayType.DeltaTime ? () => Time.time : () => Time.unscaledTime;

        public static UniTask DelayFrame(int delayFrameCount, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            // A count below 1 waits one frame here, while UniTask throws
            // ArgumentOutOfRangeException for a negative count.
            int end = Time.frameCount + Math.Max(1, delayFrameCount);
            return Until(() => Time.frameCount >= end, cancellationToken);
        }

        public static UniTask NextFrame(PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) => DelayFrame(1, timing, cancellationToken);
        public static UniTask NextFrame(CancellationToken cancellationToken) => DelayFrame(1, PlayerLoopTiming.Update, cancellationToken);
        public static UniTask Yield(PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) => DelayFrame(1, timing, cancellationToken);
        public static UniTask Yield(CancellationToken cancellationToken) => DelayFrame(1, PlayerLoopTiming.Update, cancellationToken);

        /// <summary>Completes at the end of the frame, run by the given behaviour's coroutine.</summary>
        public static UniTask WaitForEndOfFrame(MonoBehaviour coroutineRunner, CancellationToken cancellationToken = default)
        {
            if (coroutineRunner == null || !coroutineRunner.gameObject.activeInHierarchy) return DelayFrame(1, PlayerLoopTiming.Update, cancellationToken);
            var source = new TaskCompletionSource<bool>();
            coroutineRunner.StartCoroutine(EndOfFrame(source));
            return new UniTask(source.Task);
        }

        static System.Collections.IEnumerator EndOfFrame(TaskCompletionSource<bool> source)
        {
            yield return new WaitForEndOfFrame();
            source.TrySetResult(true);
        }

        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => Until(predicate, cancellationToken);

        public static UniTask WaitWhile(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
            => Until(() => !predicate(), cancellationToken);

        // ---- combinators ------------------------------------------------------------------------

        public static UniTask WhenAll(params UniTask[] tasks) => new UniTask(Task.WhenAll(tasks.Select(t => t.AsTask())));
        public static UniTask WhenAll(IEnumerable<UniTask> tasks) => WhenAll(tasks.ToArray());
        public static UniTask<T[]> WhenAll<T>(params UniTask<T>[] tasks) => new UniTask<T[]>(Task.WhenAll(tasks.Select(t => t.AsTask())));
        public static UniTask<T[]> WhenAll<T>(IEnumerable<UniTask<T>> tasks) => WhenAll(tasks.ToArray());

        public static UniTask<int> WhenAny(params UniTask[] tasks)
        {
            var all = tasks.Select(t => t.AsTask()).ToArray();
            return new UniTask<int>(Task.WhenAny(all).ContinueWith(t => Array.IndexOf(all, t.Result), TaskContinuationOptions.ExecuteSynchronously));
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        readonly Task<T> task;
        public UniTask(Task<T> task) => this.task = task;
        public UniTask(T result) => task = Task.FromResult(result);

        internal Task<T> AsTask() => task ?? Task.FromResult(default(T));
        public UniTaskStatus Status => UniTask.StatusOf(AsTask());
        public TaskAwaiter<T> GetAwaiter() => AsTask().GetAwaiter();

        public static implicit operator UniTask(UniTask<T> self) => new UniTask(self.AsTask());
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        public void Forget() { }
    }

    /// <summary>Where unobserved faults of fire-and-forget tasks go: the log, cancellations aside.</summary>
    public static class UniTaskScheduler
    {
        /// <summary>
        /// This stub has no UnobservedTaskException event, so every fault that is not a
        /// cancellation goes to Debug.LogException.
        /// </summary>
        public static void PublishUnobservedTaskException(Exception e)
        {
            if (e is OperationCanceledException) return;
            Debug.LogException(e);
        }
    }
}

namespace Cysharp.Threading.Tasks.CompilerServices
{
    public struct AsyncUniTaskMethodBuilder
    {
        AsyncTaskMethodBuilder inner;
        public static AsyncUniTaskMethodBuilder Create() => new AsyncUniTaskMethodBuilder { inner = AsyncTaskMethodBuilder.Create() };
        public UniTask Task => new UniTask(inner.Task);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => inner.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => inner.SetStateMachine(stateMachine);
        public void SetResult() => inner.SetResult();
        public void SetException(Exception exception) => inner.SetException(exception);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => inner.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => inner.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    public struct AsyncUniTaskMethodBuilder<T>
    {
        AsyncTaskMethodBuilder<T> inner;
        public static AsyncUniTaskMethodBuilder<T> Create() => new AsyncUniTaskMethodBuilder<T> { inner = AsyncTaskMethodBuilder<T>.Create() };
        public UniTask<T> Task => new UniTask<T>(inner.Task);
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => inner.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => inner.SetStateMachine(stateMachine);
        public void SetResult(T result) => inner.SetResult(result);
        public void SetException(Exception exception) => inner.SetException(exception);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => inner.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => inner.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }

    /// <summary>Builder of async UniTaskVoid methods: a fault goes to UniTaskScheduler, as nothing awaits it.</summary>
    public struct AsyncUniTaskVoidMethodBuilder
    {
        AsyncTaskMethodBuilder inner;
        public static AsyncUniTaskVoidMethodBuilder Create() => new AsyncUniTaskVoidMethodBuilder { inner = AsyncTaskMethodBuilder.Create() };
        public UniTaskVoid Task => default;
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine => inner.Start(ref stateMachine);
        public void SetStateMachine(IAsyncStateMachine stateMachine) => inner.SetStateMachine(stateMachine);
        public void SetResult() { }
        public void SetException(Exception exception) => UniTaskScheduler.PublishUnobservedTaskException(exception);
        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine => inner.AwaitOnCompleted(ref awaiter, ref stateMachine);
        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine => inner.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}
