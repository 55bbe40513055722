using UnityEngine;

/// <summary>
/// Loaded asset of a back bling cosmetic.
/// </summary>
public struct BackBlingCosmeticResource : ICosmeticResource
{
    public GameObject backBlingPrefab;
}
