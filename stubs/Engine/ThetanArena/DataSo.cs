// Stand-in for the ThetanArena.Game.Data.So namespace (data assets of the game maker's Thetan Arena
// packages, which cannot be had): src imports it and uses nothing in it, so it holds only a
// placeholder that gives the namespace a type.
namespace ThetanArena.Game.Data.So
{
    internal static class DataSoPlaceholder { }
}
