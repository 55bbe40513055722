// Stand-in for the StompyRobot.SRF.Extensions namespace (SRF, the support library of Stompy Robot's
// SRDebugger): src imports it and uses nothing in it, so it holds only a placeholder that gives the
// namespace a type.
namespace StompyRobot.SRF.Extensions
{
    internal static class SrfExtensionsPlaceholder { }
}
