// Stand-in for the Quantum SDK's event and callback dispatch: the dispatcher (Quantum.DispatcherBase),
// the Unity-side static adapters (global namespace: QuantumUnityStaticDispatcherAdapter, QuantumEvent
// for simulation events, QuantumCallback for callbacks such as CallbackPollInput), and the callback
// classes the views publish or receive (Quantum.CallbackBase, CallbackPollInput, CallbackUnityScene*).
// A handler whose listener is a destroyed Unity object is dropped; handler exceptions are logged.
using System;
using System.Collections.Generic;
using Quantum;

namespace Quantum
{
    /// <summary>Something a dispatcher publishes: an event or a callback.</summary>
    public interface IDispatchable
    {
    }

    public delegate void DispatchableHandler<in T>(T item) where T : IDispatchable;

    public delegate bool DispatchableFilter(IDispatchable item);

    /// <summary>A handle of one subscription.</summary>
    public sealed class DispatcherSubscription
    {
        internal DispatcherBase Owner;
        internal Type Type;
        internal object Listener;
        internal Action<IDispatchable> Invoke;
        internal DispatchableFilter Filter;
        internal bool Once;
        internal bool OnlyIfActiveAndEnabled;
        internal bool Removed;

        public bool IsValid => !Removed;
    }

    public abstract class DispatcherBase
    {
        readonly List<DispatcherSubscription> subscriptions = new List<DispatcherSubscription>();

        public DispatcherSubscription Subscribe<T>(object listener, DispatchableHandler<T> handler, DispatchableFilter filter = null,
            bool once = false, bool onlyIfActiveAndEnabled = false) where T : IDispatchable
        {
            if (handler == null) throw new ArgumentNullException(nameof(handler));
            var s = new DispatcherSubscription
            {
                Owner = this, Type = typeof(T), Listener = listener, Invoke = item => handler((T)item),
                Filter = filter, Once = once, OnlyIfActiveAndEnabled = onlyIfActiveAndEnabled,
            };
            subscriptions.Add(s);
            return s;
        }

        /// <summary>Calls every handler subscribed to the item's type (or a base of it); returns how many ran.</summary>
        public int Publish(IDispatchable item)
        {
            if (item == null) return 0;
            int count = 0;
            foreach (var s in subscriptions.ToArray())
            {
                if (s.Removed || !s.Type.IsInstanceOfType(item)) continue;
                if (s.Listener is UnityEngine.Object o && o == null) { Remove(s); continue; }
                if (s.OnlyIfActiveAndEnabled && s.Listener is UnityEngine.Behaviour b && !b.isActiveAndEnabled) continue;
                if (s.Filter != null && !s.Filter(item)) continue;
                if (s.Once) Remove(s);
                count++;
                try { s.Invoke(item); }
                catch (Exception e) { UnityEngine.Debug.LogException(e); }
            }
            return count;
        }

        public bool Unsubscribe(DispatcherSubscription subscription)
        {
            if (subscription == null || subscription.Owner != this || subscription.Removed) return false;
            Remove(subscription);
            return true;
        }

        public bool UnsubscribeListener(object listener) => subscriptions.RemoveAll(s => Matches(s, listener, null)) > 0;

        public bool UnsubscribeListener<T>(object listener) where T : IDispatchable => subscriptions.RemoveAll(s => Matches(s, listener, typeof(T))) > 0;

        /// <summary>How many live subscriptions there are for the type.</summary>
        public int SubscriberCount<T>() where T : IDispatchable => subscriptions.FindAll(s => !s.Removed && s.Type == typeof(T)).Count;

        public void Clear()
        {
            foreach (var s in subscriptions) s.Removed = true;
            subscriptions.Clear();
        }

        static bool Matches(DispatcherSubscription s, object listener, Type type)
        {
            if (!ReferenceEquals(s.Listener, listener) || (type != null && s.Type != type)) return false;
            s.Removed = true;
            return true;
        }

        void Remove(DispatcherSubscription s)
        {
            s.Removed = true;
            subscriptions.Remove(s);
        }
    }

    // ---- callbacks ----------------------------------------------------------------------------------

    public abstract class CallbackBase : IDispatchable
    {
        protected CallbackBase(QuantumGame game) { Game = game; }

        public QuantumGame Game { get; set; }
    }

    /// <summary>Published once a simulation tick for each local player; a handler sets the player's input.</summary>
    public sealed partial class CallbackPollInput : CallbackBase
    {
        public CallbackPollInput(QuantumGame game, PlayerRef player) : base(game) { Player = player; }

        public PlayerRef Player { get; internal set; }
        public bool IsInputSet { get; internal set; }
    }

    public interface ICallbackUnityScene
    {
        string SceneName { get; set; }
    }

    public sealed class CallbackUnitySceneLoadBegin : CallbackBase, ICallbackUnityScene
    {
        public CallbackUnitySceneLoadBegin(QuantumGame game) : base(game) { }
        public string SceneName { get; set; }
    }

    public sealed class CallbackUnitySceneLoadDone : CallbackBase, ICallbackUnityScene
    {
        public CallbackUnitySceneLoadDone(QuantumGame game) : base(game) { }
        public string SceneName { get; set; }
    }

    public sealed class CallbackUnitySceneUnloadBegin : CallbackBase, ICallbackUnityScene
    {
        public CallbackUnitySceneUnloadBegin(QuantumGame game) : base(game) { }
        public string SceneName { get; set; }
    }

    public sealed class CallbackUnitySceneUnloadDone : CallbackBase, ICallbackUnityScene
    {
        public CallbackUnitySceneUnloadDone(QuantumGame game) : base(game) { }
        public string SceneName { get; set; }
    }
}

/// <summary>Static access to one dispatcher, subscribing Unity objects.</summary>
public abstract class QuantumUnityStaticDispatcherAdapter<TDispatcher, TDispatchableBase>
    where TDispatcher : DispatcherBase, new()
    where TDispatchableBase : class, IDispatchable
{
    public static TDispatcher Dispatcher { get; } = new TDispatcher();

    /// <summary>Subscribes a handler that lives as long as the listener object.</summary>
    public static DispatcherSubscription Subscribe<TDispatchable>(UnityEngine.Object listener, DispatchableHandler<TDispatchable> handler,
        DispatchableFilter filter = null, bool once = false, bool onlyIfActiveAndEnabled = false, bool onlyIfEntityViewBound = false)
        where TDispatchable : TDispatchableBase
    {
        if (listener == null) throw new ArgumentNullException(nameof(listener));
        return Dispatcher.Subscribe(listener, handler, filter, once, onlyIfActiveAndEnabled);
    }

    /// <summary>Subscribes a handler that stays until unsubscribed.</summary>
    public static DispatcherSubscription SubscribeManual<TDispatchable>(object listener, DispatchableHandler<TDispatchable> handler,
        DispatchableFilter filter = null, bool once = false) where TDispatchable : TDispatchableBase =>
        Dispatcher.Subscribe(listener, handler, filter, once);

    public static bool Unsubscribe(DispatcherSubscription subscription) => Dispatcher.Unsubscribe(subscription);

    public static bool UnsubscribeListener(object listener) => Dispatcher.UnsubscribeListener(listener);

    public static bool UnsubscribeListener<TDispatchable>(object listener) where TDispatchable : TDispatchableBase =>
        Dispatcher.UnsubscribeListener<TDispatchable>(listener);
}

/// <summary>The dispatcher of simulation events.</summary>
public sealed class QuantumUnityEventDispatcher : DispatcherBase { }

/// <summary>The dispatcher of callbacks.</summary>
public sealed class QuantumUnityCallbackDispatcher : DispatcherBase { }

/// <summary>Subscriptions to simulation events (EventXxx); src names it both unqualified without
/// `using Quantum` and as Quantum.QuantumEvent, so it exists in both places, over one dispatcher.</summary>
public abstract class QuantumEvent : QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase> { }

namespace Quantum
{
    /// <summary>The same subscriptions as the global QuantumEvent (one dispatcher).</summary>
    public abstract class QuantumEvent : QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase> { }
}

/// <summary>Subscriptions to callbacks (CallbackPollInput, the scene callbacks …).</summary>
public abstract class QuantumCallback : QuantumUnityStaticDispatcherAdapter<QuantumUnityCallbackDispatcher, CallbackBase> { }
