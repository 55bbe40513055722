// Stand-in for NGSS_Directional (Next-Gen Soft-Shadows plug-in, global namespace): the component for
// directional lights' soft shadows. src uses only its shadow-map size enum, whose values are the
// sizes in texels that Light.shadowCustomResolution takes.
using UnityEngine;

public class NGSS_Directional : MonoBehaviour
{
    public enum ShadowMapResolution { VeryLow = 512, Low = 1024, Med = 2048, High = 4096, Ultra = 8192 }
}
