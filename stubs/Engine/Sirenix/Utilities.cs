// Stand-in for the Sirenix.Utilities namespace (Odin Inspector's utility library): src imports it and
// uses nothing in it, so it holds only a placeholder that gives the namespace a type.
namespace Sirenix.Utilities
{
    internal static class UtilitiesPlaceholder { }
}
