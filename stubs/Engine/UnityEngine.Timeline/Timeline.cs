// Stand-in for the UnityEngine.Timeline namespace (Unity's Timeline package): src imports it and uses
// nothing in it, so it holds only a placeholder that gives the namespace a type.
namespace UnityEngine.Timeline
{
    internal static class TimelinePlaceholder { }
}
