// Stand-in for the UnityEngine.U2D namespace (Unity engine, 2D sprites): src imports it and uses
// nothing in it, so it holds only a placeholder that gives the namespace a type.
namespace UnityEngine.U2D
{
    internal static class U2DPlaceholder { }
}
