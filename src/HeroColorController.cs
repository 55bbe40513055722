using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fades a hero from black back to its own colors. Start takes the renderer on the second child and
/// the "Eyes" or "Eye" child below it. It records each body material's "_Color" or "_Color0" and
/// the eye's "_Emissive" value, then sets them to black and zero. After StartLightOn records the
/// start time, Update moves every one of them toward its recorded value over LightOnDuration
/// seconds.
/// </summary>
public class HeroColorController : MonoBehaviour
{

    private SkinnedMeshRenderer _BodySkinnedMeshRenderer;

    /// <summary>
    /// One entry per material in _BodyMaterials, in renderer order; Update reads them back by
    /// position.
    /// </summary>
    private List<Color> _BodySkinMeshColors;

    private SkinnedMeshRenderer _EyeSkinnedMeshRenderer;

    private float _EyeEmissiveValue;

    private List<Material> _BodyMaterials;

    private Material _EyeMaterial;

    /// <summary>
    /// Divides the elapsed time, so it must be above zero for the fade to advance.
    /// </summary>
    public float LightOnDuration;

    private float _TimeStartLightOn;

    private bool _LightOnStarted;
    // Start is called before the first frame update
    void Start()
    {
        _BodyMaterials = new List<Material>();
        _BodySkinMeshColors = new List<Color>();
        // GetChild(1) is the second child, so the hero needs at least two children.
        _BodySkinnedMeshRenderer = transform.GetChild(1).GetComponent<SkinnedMeshRenderer>();
        Transform eyeTransform = _BodySkinnedMeshRenderer.transform.Find("Eyes");
        if (eyeTransform != null)
        {
            _EyeSkinnedMeshRenderer = eyeTransform.GetComponent<SkinnedMeshRenderer>();
        }
        else
        {   
            // Tried only when no "Eyes" child exists.
            eyeTransform = _BodySkinnedMeshRenderer.transform.Find("Eye");
            if (eyeTransform != null)
            {
                _EyeSkinnedMeshRenderer = eyeTransform.GetComponent<SkinnedMeshRenderer>();
            }
        }
        if (_BodySkinnedMeshRenderer != null)
        {
            foreach (var material in _BodySkinnedMeshRenderer.materials)
            {
                // "_Color" is checked first, so a material that has both properties only has
                // "_Color" recorded and darkened.
                if (material.HasProperty("_Color"))
                {
                    _BodyMaterials.Add(material);
                    _BodySkinMeshColors.Add(material.GetColor("_Color"));
                    material.SetColor("_Color", new Color(0,0,0));
                }
                else if (material.HasProperty("_Color0"))
                {     
                    _BodyMaterials.Add(material);
                    _BodySkinMeshColors.Add(material.GetColor("_Color0"));
                    material.SetColor("_Color0", new Color(0, 0, 0));
                }
            }
        }
        // Without "_Emissive" the eye is left as is and is not animated.
        if (_EyeSkinnedMeshRenderer != null && _EyeSkinnedMeshRenderer.material.HasProperty("_Emissive"))
        {
            _EyeMaterial = _EyeSkinnedMeshRenderer.material;
            _EyeEmissiveValue = _EyeMaterial.GetFloat("_Emissive");
            _EyeMaterial.SetFloat("_Emissive", 0);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (_LightOnStarted)
        {
            // i advances only for materials that pass the same checks as in Start, so it stays
            // aligned with the saved colors.
            var i = 0;
            foreach (var material in _BodySkinnedMeshRenderer.materials)
            {
                if (material.HasProperty("_Color"))
                {
                    var assignedColor = _BodySkinMeshColors[i];
                    // Unity's Color.Lerp clamps its fraction to 0..1: with LightOnDuration 2 and 1
                    // second elapsed, the result is half of the saved color, and after 2 seconds
                    // it stays at the full color.
                    var animatedColor = Color.Lerp(Color.black, assignedColor, (Time.time - _TimeStartLightOn) / LightOnDuration);
                    material.SetColor("_Color", animatedColor);
                    i++;
                }
                else if (material.HasProperty("_Color0"))
                {
                    var assignedColor = _BodySkinMeshColors[i];
                    var animatedColor = Color.Lerp(Color.black, assignedColor, (Time.time - _TimeStartLightOn) / LightOnDuration);
                    material.SetColor("_Color0", animatedColor);
                    i++;
                }
            }

            if (_EyeMaterial != null)
            {
                var animatedValue = Mathf.Lerp(0, _EyeEmissiveValue, (Time.time - _TimeStartLightOn) / LightOnDuration);
                _EyeMaterial.SetFloat("_Emissive", animatedValue);
            }

        }
    }

    public void StartLightOn()
    {
        // Calling this again restarts the fade from black.
        _TimeStartLightOn = Time.time;
        _LightOnStarted = true;
    }
}
