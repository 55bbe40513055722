// Stand-in for the namespace below (the localization part of the game maker's SDK, which cannot be had):
// src imports it and uses nothing in it, so it holds only a placeholder that gives the namespace a type.
namespace ThetanSDK.SingularSystem.Localization
{
    internal static class LocalizationPlaceholder { }
}
