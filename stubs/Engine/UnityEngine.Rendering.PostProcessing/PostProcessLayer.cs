// Stand-in for UnityEngine.Rendering.PostProcessing.PostProcessLayer (Unity's Post Processing
// package): the component a camera carries to apply post-processing. Nothing is rendered; src only
// finds it on its object.
namespace UnityEngine.Rendering.PostProcessing
{
    public sealed class PostProcessLayer : Behaviour
    {
    }
}
