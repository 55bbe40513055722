// Stand-in for the UnityEngine.Assertions namespace (Unity engine): src imports it and calls nothing
// in it, so it holds only a placeholder that gives the namespace a type.
namespace UnityEngine.Assertions
{
    internal static class AssertionsPlaceholder { }
}
