// Stand-in for UnityEditor.Events.UnityEventTools (Unity editor): how the editor saves a listener with a
// scene or prefab. The host uses it to wire what the inspector would have wired (a button's click to a
// public method); the call is kept with the event and copied when the object is instantiated.
using UnityEngine.Events;

namespace UnityEditor.Events
{
    public static class UnityEventTools
    {
        public static void AddPersistentListener(this UnityEvent unityEvent, UnityAction call) => Add(unityEvent, call);
        public static void AddPersistentListener<T0>(this UnityEvent<T0> unityEvent, UnityAction<T0> call) => Add(unityEvent, call);
        /// <summary>A saved listener that takes none of the event's arguments.</summary>
        public static void AddPersistentListener<T0>(this UnityEvent<T0> unityEvent, UnityAction call) => Add(unityEvent, call);

        static void Add(UnityEventBase unityEvent, System.Delegate call) =>
            unityEvent.AddPersistent(call.Target as UnityEngine.Object ?? throw new System.ArgumentException("a saved listener calls a method of an object"), call.Method.Name);
    }
}
