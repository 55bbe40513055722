/*
 * Sets the attached light to soft shadows, using the chosen NGSS shadow-map level's numeric value
 * as the custom shadow resolution.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class PCLightSetUp : MonoBehaviour
{
    [SerializeField] private NGSS_Directional.ShadowMapResolution NGSS_SHADOWS_RESOLUTION = NGSS_Directional.ShadowMapResolution.High;
    [SerializeField] private Light light;
    // Start is called before the first frame update
    void Start()
    {
        if (!light) {
            light = GetComponent<Light>();
        }

        light.shadows = LightShadows.Soft;
        light.shadowCustomResolution = (int) NGSS_SHADOWS_RESOLUTION;
    }

    /// <summary>
    /// Fills the light reference in the editor so the field is already set before play.
    /// </summary>
    private void OnValidate()
    {
        if (!light) {
            light = GetComponent<Light>();
        }
    }
}
