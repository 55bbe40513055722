// Stand-in for UnityEngine.Resources (Unity engine): the assets the host registered by path
// (StandIn.Wiring.RegisterAsset).
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => StandIn.Wiring.FindAsset(path) as T;
        public static Object Load(string path) => StandIn.Wiring.FindAsset(path);

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }
}
