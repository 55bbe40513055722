// Stand-in for the UnityEngine.Scripting namespace (Unity engine): src imports it and uses nothing in
// it, so it holds only a placeholder that gives the namespace a type.
namespace UnityEngine.Scripting
{
    internal static class ScriptingPlaceholder { }
}
