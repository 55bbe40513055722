// Stand-in for the namespace below (skin assets of the game maker's shared packages, which cannot be
// had): src imports it and uses nothing in it, so it holds only a placeholder that gives the namespace a
// type.
namespace Thetan.SkinSO
{
    internal static class SkinSOPlaceholder { }
}
