/*
 * Backbling cosmetic config with a single prefab reference that is loaded and released through the
 * shared AddressableResourceCache. LoadResourceT awaits the cache's generic loader and wraps the
 * prefab in a BackBlingCosmeticResource struct.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;

/// <summary>
/// Cosmetic configuration for backbling (e.g., jetpack) cosmetics.
/// </summary>
[System.Serializable]
[CreateAssetMenu(fileName = "BackblingCosmeticConfig",
    menuName = "Configs/Cosmetics/BackblingCosmeticConfig")]
public class BackblingCosmeticConfig : CosmeticConfigBase
{
    public AssetReference prefabAssetRef;
    public override void ReleaseResource(AddressableResourceCache addressableLoader)
    {
        if (addressableLoader == null) return;
        addressableLoader.TryUnloadAssetHandle(this.prefabAssetRef);
    }

    public override async UniTask<ICosmeticResource> LoadResourceT(AddressableResourceCache addressableLoader)
    {
        // Awaited directly, with no callback or counter, unlike the other configs.
        var asset = await addressableLoader.GetAssetAsync<GameObject>(this.prefabAssetRef);
        BackBlingCosmeticResource xoay;
        xoay.backBlingPrefab = asset;
        return xoay;
    }
}
