// Stand-in for the namespace below (data assets of the game maker's own game packages, which cannot be
// had): src imports it and uses nothing in it, so it holds only a placeholder that gives the namespace a
// type.
namespace ThetanArena.Game.Data.So
{
    internal static class DataSoPlaceholder { }
}
