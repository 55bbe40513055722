// Stand-in for UnityEngine.Events (Unity engine): UnityEvent and its generic forms with runtime listeners,
// and the UnityAction delegates. Listeners that Unity's editor would have saved are added by the host
// (UnityEditor.Events.UnityEventTools): kept as target and method name, so a copy calls its own target.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] readonly List<Delegate> listeners = new List<Delegate>();

        protected void Add(Delegate call) { if (call != null) listeners.Add(call); }
        protected void Remove(Delegate call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        public int GetPersistentEventCount() => m_PersistentCalls.Count;

        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        /// <summary>A listener saved with the event: the object and the name of its method (taking the event's arguments or none).</summary>
        [Serializable]
        class PersistentCall
        {
            public Object target;
            public string methodName;
        }

        internal void AddPersistent(Object target, string methodName) =>
            m_PersistentCalls.Add(new PersistentCall { target = target, methodName = methodName });

        /// <summary>Calls the saved listeners, then every runtime listener in the order added; the listeners are taken before the first call.</summary>
        protected void Call(Action<Delegate> invoke, params object[] args)
        {
            foreach (var call in m_PersistentCalls.ToArray())
            {
                if (call.target == null) continue;
                var methods = call.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == call.methodName).ToList();
                var method = methods.FirstOrDefault(m => m.GetParameters().Length == args.Length) ?? methods.First(m => m.GetParameters().Length == 0);
                method.Invoke(call.target, method.GetParameters().Length == 0 ? null : args);
            }
            foreach (var listener in listeners.ToArray()) invoke(listener);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() => Call(d => ((UnityAction)d)());
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) => Call(d => ((UnityAction<T0>)d)(arg0), arg0);
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1) => Call(d => ((UnityAction<T0, T1>)d)(arg0, arg1), arg0, arg1);
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) => Call(d => ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2), arg0, arg1, arg2);
    }
}
