// Stand-in for Unity's native player loop internals: message dispatch by reflection in Unity's
// order, the lifecycle of behaviours, coroutines and deferred destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    internal enum MessageKind { Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationPause, OnApplicationQuit, Count }

    /// <summary>The message methods a script type declares, found as Unity finds them: on the type or a base, any access.</summary>
    internal sealed class Messages
    {
        static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
        readonly MethodInfo[] methods = new MethodInfo[(int)MessageKind.Count];

        public static Messages Of(Type type)
        {
            if (!cache.TryGetValue(type, out var m))
                cache[type] = m = new Messages(type);
            return m;
        }

        Messages(Type type)
        {
            for (var k = 0; k < (int)MessageKind.Count; k++)
            {
                var kind = (MessageKind)k;
                var args = kind == MessageKind.OnApplicationPause ? new[] { typeof(bool) } : Type.EmptyTypes;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                {
                    var method = t.GetMethod(kind.ToString(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
                    if (method != null) { methods[k] = method; break; }
                }
            }
        }

        public bool Has(MessageKind kind) => methods[(int)kind] != null;

        /// <summary>Calls the message, logging what it throws; a Start returning IEnumerator runs as a coroutine.</summary>
        public void Call(UnityEngine.Object target, MessageKind kind, object arg = null)
        {
            var method = methods[(int)kind];
            if (method == null) return;
            Player.Guard(() =>
            {
                // Any message that returns IEnumerator is started as a coroutine on each call,
                // Update, FixedUpdate and LateUpdate included; Unity runs only Start that way
                // among these messages and reports an Update, FixedUpdate or LateUpdate returning
                // IEnumerator as a script error.
                var result = method.Invoke(target, method.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine && target is MonoBehaviour behaviour)
                    behaviour.StartCoroutine(routine);
            });
        }
    }

    internal static class Loop
    {
        static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> starts = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(UnityEngine.Object target, float at)> destroys = new List<(UnityEngine.Object, float)>();

        public static bool Idle => starts.Count == 0 && !Scenes.HasPending;

        static readonly List<WeakReference<UnityEngine.Object>> all = new List<WeakReference<UnityEngine.Object>>();

        /// <summary>Keeps a weak handle on every engine object, so a reset can end them all, assets included.</summary>
        public static void Track(UnityEngine.Object o)
        {
            lock (all)
            {
                if (all.Count > 4096) all.RemoveAll(w => !w.TryGetTarget(out _));
                all.Add(new WeakReference<UnityEngine.Object>(o));
            }
        }

        /// <summary>A new world: every object of the old one compares equal to null, as after a restart.</summary>
        public static void Reset()
        {
            lock (all)
            {
                foreach (var w in all)
                    if (w.TryGetTarget(out var o)) o.MarkDestroyed();
                all.Clear();
            }
            live.Clear(); starts.Clear(); coroutines.Clear(); destroys.Clear();
            Scenes.Reset();
        }

        // ---- lifecycle of a behaviour -------------------------------------------------------

        /// <summary>Called when the behaviour's object is, or becomes, active in the hierarchy.</summary>
        public static void Activate(Component component)
        {
            if (component is not MonoBehaviour behaviour || behaviour.IsDestroyed) return;
            var messages = Messages.Of(behaviour.GetType());
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                messages.Call(behaviour, MessageKind.Awake);
                if (behaviour.IsDestroyed || !behaviour.gameObject.activeInHierarchy) return;
            }
            if (behaviour.enabled) Enable(behaviour);
        }

        /// <summary>Called when the behaviour's object stops being active in the hierarchy.</summary>
        public static void Deactivate(Component component)
        {
            if (component is not MonoBehaviour behaviour) return;
            StopCoroutines(behaviour);
            Disable(behaviour);
        }

        public static void Enable(MonoBehaviour behaviour)
        {
            if (behaviour.isLive || !behaviour.awoken) return;
            behaviour.isLive = true;
            live.Add(behaviour);
            if (!behaviour.started && !starts.Contains(behaviour)) starts.Add(behaviour);
            Messages.Of(behaviour.GetType()).Call(behaviour, MessageKind.OnEnable);
        }

        public static void Disable(MonoBehaviour behaviour)
        {
            if (!behaviour.isLive) return;
            behaviour.isLive = false;
            live.Remove(behaviour);
            Messages.Of(behaviour.GetType()).Call(behaviour, MessageKind.OnDisable);
        }

        public static void RunStarts()
        {
            while (starts.Count > 0)
            {
                var now = starts.ToArray();
                starts.Clear();
                foreach (var b in now)
                {
                    if (b.started || !b.isLive) continue;
                    b.started = true;
                    Messages.Of(b.GetType()).Call(b, MessageKind.Start);
                }
            }
        }

        /// <summary>Sends a message to every live behaviour that has started.</summary>
        public static void Send(MessageKind kind, object arg = null)
        {
            foreach (var b in live.ToArray())
                if (b.isLive && (b.started || kind >= MessageKind.OnApplicationPause))
                    Messages.Of(b.GetType()).Call(b, kind, arg);
        }

        // ---- coroutines -----------------------------------------------------------------------

        public static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        public static void StopCoroutine(Coroutine c)
        {
            if (c == null) return;
            c.done = true;
            coroutines.Remove(c);
        }

        public static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var c in coroutines.ToArray())
                if (c.owner == owner && c.stack.Count > 0 && c.stack.ToArray()[^1] == routine) StopCoroutine(c);
        }

        public static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines.ToArray())
                if (c.owner == owner) StopCoroutine(c);
        }

        public static void StepCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && (c.wait is WaitForEndOfFrame) == endOfFrame) Step(c);
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.wait != null && !Ready(c)) return;
                c.wait = null;
                var top = c.stack.Peek();
                bool moved = false;
                Player.Guard(() => moved = top.MoveNext());
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { StopCoroutine(c); return; }
                    continue;
                }
                var current = top.Current;
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = current ?? NextFrame;
                c.waitFrame = Time.frameCount;
                if (current is WaitForSeconds seconds) c.waitUntil = Time.time + seconds.seconds;
                return;
            }
        }

        static readonly object NextFrame = new object();

        static bool Ready(Coroutine c) => c.wait switch
        {
            WaitForSeconds _ => Time.time >= c.waitUntil,
            WaitForEndOfFrame _ => true,
            Coroutine other => other.done,
            AsyncOperation op => op.isDone,
            _ => Time.frameCount > c.waitFrame,
        };

        // ---- destruction ----------------------------------------------------------------------

        public static void Destroy(UnityEngine.Object target, float delay)
        {
            if (target is null || target.IsDestroyed) return;
            destroys.Add((target, Time.time + delay));
        }

        public static void DestroyPending()
        {
            foreach (var item in destroys.ToArray())
            {
                if (item.at > Time.time + 1e-6f) continue;
                destroys.Remove(item);
                DestroyNow(item.target);
            }
        }

        public static void DestroyNow(UnityEngine.Object target)
        {
            if (target is null || target.IsDestroyed) return;
            switch (target)
            {
                case GameObject go: go.DestroyTree(); break;
                case Component component: component.gameObject.RemoveComponent(component); break;
                case ScriptableObject so:
                    var messages = Messages.Of(so.GetType());
                    messages.Call(so, MessageKind.OnDisable);
                    messages.Call(so, MessageKind.OnDestroy);
                    so.MarkDestroyed();
                    break;
                default: target.MarkDestroyed(); break;
            }
        }

        /// <summary>Ends a component that is being destroyed: OnDisable, OnDestroy, then the null rule applies.</summary>
        public static void EndComponent(Component component)
        {
            if (component is MonoBehaviour b)
            {
                Deactivate(b);
                starts.Remove(b);
                if (b.awoken) Messages.Of(b.GetType()).Call(b, MessageKind.OnDestroy);
            }
            component.MarkDestroyed();
        }
    }
}
