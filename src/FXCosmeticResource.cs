using UnityEngine;

/// <summary>
/// Loaded assets of an FX cosmetic (glow, footprint): the effect and its menu preview.
/// </summary>
public class FXCosmeticResource : ICosmeticResource
{
    public GameObject fxPrefab;
    public GameObject fxPreviewPrefab;
}
