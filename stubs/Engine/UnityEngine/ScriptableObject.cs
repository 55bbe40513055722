// Stand-in for UnityEngine.ScriptableObject (Unity engine): data assets created in code, with Awake and
// OnEnable at creation.
using System;
using StandIn;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Wake(so);
            return so;
        }

        internal static void Wake(ScriptableObject so)
        {
            var messages = Messages.Of(so.GetType());
            messages.Call(so, MessageKind.Awake);
            messages.Call(so, MessageKind.OnEnable);
        }
    }
}
