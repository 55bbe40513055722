// Stand-in for UnityEngine.Pool (Unity engine): IObjectPool<T>, ObjectPool<T> (a stack) and
// LinkedPool<T> (a linked list) of reusable items, with Unity's callbacks and limits.
using System;
using System.Collections.Generic;

namespace UnityEngine.Pool
{
    public interface IObjectPool<T> where T : class
    {
        /// <summary>An inactive item, or a new one when none is held; actionOnGet runs on it.</summary>
        T Get();

        /// <summary>Hands an item back: actionOnRelease runs on it, then the pool keeps it, or destroys it when it holds maxSize already.</summary>
        void Release(T element);

        /// <summary>Destroys the inactive items the pool holds; items out of the pool are not touched.</summary>
        void Clear();
    }

    /// <summary>A pool on a stack: defaultCapacity is the stack's first size, maxSize the most inactive items it keeps.</summary>
    public class ObjectPool<T> : IObjectPool<T> where T : class
    {
        readonly Stack<T> stack;
        readonly PoolCore<T> core;

        public ObjectPool(Func<T> createFunc, Action<T> actionOnGet = null, Action<T> actionOnRelease = null, Action<T> actionOnDestroy = null,
            bool collectionCheck = true, int defaultCapacity = 10, int maxSize = 10000)
        {
            stack = new Stack<T>(defaultCapacity);
            core = new PoolCore<T>(createFunc, actionOnGet, actionOnRelease, actionOnDestroy, collectionCheck, maxSize,
                () => stack.Count, stack.Push, stack.Pop, stack.Contains);
        }

        public T Get() => core.Get();
        public void Release(T element) => core.Release(element);

        public void Clear()
        {
            var items = stack.ToArray();
            stack.Clear();
            core.Destroy(items);
        }
    }

    /// <summary>A pool on a linked list: maxSize is the most inactive items it keeps.</summary>
    public class LinkedPool<T> : IObjectPool<T> where T : class
    {
        readonly LinkedList<T> list = new LinkedList<T>();
        readonly PoolCore<T> core;

        public LinkedPool(Func<T> createFunc, Action<T> actionOnGet = null, Action<T> actionOnRelease = null, Action<T> actionOnDestroy = null,
            bool collectionCheck = true, int maxSize = 10000)
        {
            core = new PoolCore<T>(createFunc, actionOnGet, actionOnRelease, actionOnDestroy, collectionCheck, maxSize,
                () => list.Count, item => list.AddFirst(item), TakeFirst, list.Contains);
        }

        T TakeFirst()
        {
            var item = list.First.Value;
            list.RemoveFirst();
            return item;
        }

        public T Get() => core.Get();
        public void Release(T element) => core.Release(element);

        public void Clear()
        {
            var items = new List<T>(list);
            list.Clear();
            core.Destroy(items);
        }
    }

    /// <summary>What both pools share: the callbacks, the double-release check and the size limit.</summary>
    internal sealed class PoolCore<T> where T : class
    {
        readonly Func<T> create;
        readonly Action<T> onGet, onRelease, onDestroy;
        readonly bool check;
        readonly int maxSize;
        readonly Func<int> count;
        readonly Action<T> push;
        readonly Func<T> pop;
        readonly Func<T, bool> holds;

        public PoolCore(Func<T> create, Action<T> onGet, Action<T> onRelease, Action<T> onDestroy, bool check, int maxSize,
            Func<int> count, Action<T> push, Func<T> pop, Func<T, bool> holds)
        {
            if (maxSize <= 0) throw new ArgumentException("Max size must be greater than 0", nameof(maxSize));
            this.create = create ?? throw new ArgumentNullException("createFunc");
            this.onGet = onGet; this.onRelease = onRelease; this.onDestroy = onDestroy;
            this.check = check; this.maxSize = maxSize;
            this.count = count; this.push = push; this.pop = pop; this.holds = holds;
        }

        public T Get()
        {
            var item = count() > 0 ? pop() : create();
            onGet?.Invoke(item);
            return item;
        }

        public void Release(T element)
        {
            if (check && holds(element))
                throw new InvalidOperationException("Trying to release an object that has already been released to the pool.");
            onRelease?.Invoke(element);
            if (count() < maxSize) push(element);
            else onDestroy?.Invoke(element);
        }

        public void Destroy(IEnumerable<T> items)
        {
            foreach (var item in items) onDestroy?.Invoke(item);
        }
    }
}
