// Stand-in for Unity ResourceManager's async operations (com.unity.addressables package, ResourceManagement):
// AsyncOperationHandle and AsyncOperationHandle<T>, finished by the host's frame loop (StandIn.Player) on
// a later frame, yieldable in a coroutine; await them through Cysharp.Threading.Tasks (UniTask's bridge).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using StandIn;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None, Succeeded, Failed }

    public struct AsyncOperationHandle : IEnumerator
    {
        internal readonly Operation op;
        internal AsyncOperationHandle(Operation op) => this.op = op;

        Operation Op => IsValid() ? op : throw Operation.Invalid();

        /// <summary>False for a default handle and once the operation was released.</summary>
        public bool IsValid() => op != null && !op.released;
        public bool IsDone => !IsValid() || op.done;
        public AsyncOperationStatus Status => Op.status;
        public object Result => Op.ResultObject;
        public float PercentComplete => Op.done ? 1f : 0f;
        public Task<object> Task => Op.UntypedTask;

        /// <summary>Called when the operation finishes; at once when it already has.</summary>
        public event Action<AsyncOperationHandle> Completed
        {
            add { var self = this; Op.OnCompleted(value, () => value(self)); }
            remove => Op.RemoveCompleted(value);
        }

        bool IEnumerator.MoveNext() => !IsDone;
        object IEnumerator.Current => null;
        void IEnumerator.Reset() { }
    }

    public struct AsyncOperationHandle<TObject> : IEnumerator
    {
        internal readonly Operation<TObject> op;
        internal AsyncOperationHandle(Operation<TObject> op) => this.op = op;

        Operation<TObject> Op => IsValid() ? op : throw Operation.Invalid();

        /// <summary>False for a default handle and once the operation was released.</summary>
        public bool IsValid() => op != null && !op.released;
        public bool IsDone => !IsValid() || op.done;
        public AsyncOperationStatus Status => Op.status;
        public TObject Result => Op.result;
        public float PercentComplete => Op.done ? 1f : 0f;
        public Task<TObject> Task => Op.TypedTask;

        /// <summary>Called when the operation finishes; at once when it already has.</summary>
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add { var self = this; Op.OnCompleted(value, () => value(self)); }
            remove => Op.RemoveCompleted(value);
        }

        public static implicit operator AsyncOperationHandle(AsyncOperationHandle<TObject> handle) => new AsyncOperationHandle(handle.op);

        bool IEnumerator.MoveNext() => !IsDone;
        object IEnumerator.Current => null;
        void IEnumerator.Reset() { }
    }

    /// <summary>What a handle points at: the state of one load or instantiation.</summary>
    internal abstract class Operation
    {
        internal bool done, released;
        internal AsyncOperationStatus status = AsyncOperationStatus.None;
        internal Exception error;
        /// <summary>Run when a finished operation is released (an instantiation destroys its instance).</summary>
        internal Action onRelease;
        readonly List<(Delegate key, Action call)> callbacks = new List<(Delegate, Action)>();
        readonly TaskCompletionSource<object> untyped = new TaskCompletionSource<object>();

        internal abstract object ResultObject { get; }
        internal Task<object> UntypedTask => untyped.Task;

        internal static Exception Invalid() => new Exception("Attempting to use an invalid operation handle");

        internal void OnCompleted(Delegate key, Action call)
        {
            if (key == null) return;
            if (done) Player.Guard(call);
            else callbacks.Add((key, call));
        }

        internal void RemoveCompleted(Delegate key) => callbacks.RemoveAll(c => c.key.Equals(key));

        protected void Finish(Exception e)
        {
            done = true;
            error = e;
            status = e == null ? AsyncOperationStatus.Succeeded : AsyncOperationStatus.Failed;
            var now = callbacks.ToArray();
            callbacks.Clear();
            foreach (var c in now) Player.Guard(c.call);
            SetTasks();
            if (e == null) untyped.TrySetResult(ResultObject);
            else untyped.TrySetException(e);
        }

        protected abstract void SetTasks();

        /// <summary>Releases the operation: its handles turn invalid; one released before it finished never finishes, as in Unity.</summary>
        internal void Release()
        {
            if (released) throw Invalid();
            released = true;
            callbacks.Clear();
            if (done) onRelease?.Invoke();
        }
    }

    internal sealed class Operation<T> : Operation
    {
        internal T result;
        readonly TaskCompletionSource<T> typed = new TaskCompletionSource<T>();

        internal override object ResultObject => result;
        internal Task<T> TypedTask => typed.Task;

        internal void Finish(T value, Exception e)
        {
            result = e == null ? value : default;
            Finish(e);
        }

        protected override void SetTasks()
        {
            if (error == null) typed.TrySetResult(result);
            else typed.TrySetException(error);
        }
    }

    /// <summary>Starts operations on the frame loop.</summary>
    internal static class Operations
    {
        /// <summary>An operation that produces its result on the next frame, after Update; what produce throws makes it fail.</summary>
        internal static AsyncOperationHandle<T> Later<T>(Func<T> produce)
        {
            var op = new Operation<T>();
            int frame = Time.frameCount;
            Player.Schedule(() =>
            {
                if (op.released || op.done) return false;
                if (Time.frameCount <= frame) return true;
                T value = default;
                Exception error = null;
                try { value = produce(); }
                catch (Exception e) { error = e; }
                op.Finish(value, error);
                return false;
            });
            return new AsyncOperationHandle<T>(op);
        }

        /// <summary>An operation that is already done with the value.</summary>
        internal static AsyncOperationHandle<T> Done<T>(T value)
        {
            var op = new Operation<T>();
            op.Finish(value, null);
            return new AsyncOperationHandle<T>(op);
        }
    }
}
