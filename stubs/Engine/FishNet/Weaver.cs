// Stand-in for FishNet's code weaver (FishNet networking): FishNet rewrites the methods marked as RPCs
// and prediction methods when it builds the game; here Harmony (NuGet Lib.Harmony) routes them, once
// per type, when an object of the type is first spawned. Host mode: server and client are this
// process and share each object, so
// - [ServerRpc]: runs on the server; a NetworkConnection parameter left null is the caller, the
//   local client; with RequireOwnership, a call on an object the local client does not own is dropped;
// - [ObserversRpc]: runs for the observers, so with IncludeOwner false not when the local client
//   (the only client) owns the object;
// - [TargetRpc]: runs when its connection is the local client's;
// - [Replicate]: the owner's run (asServer false) is the object's run; the server's run (asServer
//   true) is skipped for an object the local client owns, and has no input from any other client;
// - [Reconcile]: the owner's state is the server's own, so there is nothing to correct: never runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FishNet.Connection;
using FishNet.Object;
using FishNet.Object.Prediction;
using HarmonyLib;

namespace FishNet.Managing
{
    internal static class Weaver
    {
        static readonly Harmony harmony = new Harmony("StandIn.FishNet");
        static readonly HashSet<Type> woven = new HashSet<Type>();
        static readonly Dictionary<MethodBase, Attribute> rules = new Dictionary<MethodBase, Attribute>();

        /// <summary>Routes the marked methods of the type and its bases, once.</summary>
        internal static void Weave(Type type)
        {
            for (var t = type; t != null && t != typeof(NetworkBehaviour); t = t.BaseType)
            {
                if (!woven.Add(t)) continue;
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var rule = m.GetCustomAttributes().FirstOrDefault(a => a is ServerRpcAttribute || a is ObserversRpcAttribute ||
                        a is TargetRpcAttribute || a is ReplicateAttribute || a is ReconcileAttribute);
                    if (rule == null) continue;
                    rules[m] = rule;
                    harmony.Patch(m, prefix: new HarmonyMethod(typeof(Weaver).GetMethod(nameof(Route), BindingFlags.Static | BindingFlags.NonPublic)));
                }
            }
        }

        /// <summary>Whether the call runs (Harmony's prefix: false skips the method).</summary>
        static bool Route(NetworkBehaviour __instance, object[] __args, MethodBase __originalMethod)
        {
            var parameters = __originalMethod.GetParameters();
            int Index(Func<ParameterInfo, bool> which) => Array.FindIndex(parameters, p => which(p));
            var local = __instance.ClientManager != null ? __instance.ClientManager.Connection : null;
            bool ownedHere = __instance.Owner.IsLocalClient;
            switch (rules[__originalMethod])
            {
                case ServerRpcAttribute rpc:
                    int sender = Index(p => p.ParameterType == typeof(NetworkConnection));
                    if (sender >= 0 && __args[sender] == null) __args[sender] = local;
                    return !rpc.RequireOwnership || ownedHere;
                case ObserversRpcAttribute rpc:
                    return rpc.IncludeOwner || !ownedHere;
                case TargetRpcAttribute _:
                    int target = Index(p => p.ParameterType == typeof(NetworkConnection));
                    return target >= 0 && __args[target] is NetworkConnection conn && conn == local && conn.IsValid;
                case ReplicateAttribute _:
                    int asServer = Index(p => p.Name == "asServer");
                    return !(asServer >= 0 && (bool)__args[asServer] && ownedHere);
                default:
                    return false;
            }
        }
    }
}
