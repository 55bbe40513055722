// Stand-in for UnityEngine.GUIUtility (Unity engine): the clipboard, kept in memory.
namespace UnityEngine
{
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }
}
