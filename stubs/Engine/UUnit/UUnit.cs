// Stand-in for the UUnit namespace (UUnit, the unit-test framework that ships with PlayFab's Unity
// SDK): src imports it and uses nothing in it, so it holds only a placeholder that gives the namespace
// a type.
namespace UUnit
{
    internal static class UUnitPlaceholder { }
}
