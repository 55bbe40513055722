// Stand-in for Unity's start-up call of [RuntimeInitializeOnLoadMethod] static methods.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
    internal static class RuntimeInitializer
    {
        /// <summary>Calls the static methods marked for this load type; AfterSceneLoad also takes the early ones Unity runs before it.</summary>
        public static void Run(Assembly[] assemblies, RuntimeInitializeLoadType when)
        {
            var types = assemblies.SelectMany(a =>
            {
                try { return a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
            });
            foreach (var method in types.SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)))
            {
                var attr = method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                if (attr == null || method.GetParameters().Length != 0) continue;
                bool early = attr.loadType != RuntimeInitializeLoadType.AfterSceneLoad;
                if (early == (when == RuntimeInitializeLoadType.BeforeSceneLoad))
                    Player.Guard(() => method.Invoke(null, null));
            }
        }
    }
}
