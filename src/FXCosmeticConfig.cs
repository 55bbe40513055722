/*
 * FX cosmetic config holding addressable references to a main FX prefab and a preview prefab.
 * LoadResourceT requests both through the cache and polls until both result fields are set.
 * ReleaseResource is not overridden, so the base no-op applies.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;

/// <summary>
/// Cosmetic configuration for special FX.
/// Contains addressable references to FX prefabs and preview prefabs.
/// </summary>
[System.Serializable]
[CreateAssetMenu(fileName = "FXCosmeticConfig",
    menuName = "Configs/Cosmetics/FXCosmeticConfig")]
public class FXCosmeticConfig : CosmeticConfigBase
{
    [SerializeField] private AssetReferenceT<GameObject> fxAddressableRef;
    [SerializeField] private AssetReferenceT<GameObject> fxPreviewAssetRef;
    
    public override async UniTask<ICosmeticResource> LoadResourceT(AddressableResourceCache addressableLoader)
    {
        FXCosmeticResource fxResource = new FXCosmeticResource();
        addressableLoader.GetAssetAsync(fxAddressableRef, (GameObject resource) =>
        {
            fxResource.fxPrefab =  resource;
        });
        
        addressableLoader.GetAssetAsync(fxPreviewAssetRef, (GameObject resource) =>
        {
            fxResource.fxPreviewPrefab =  resource;
        });

        // Completion is detected by non-null fields rather than a counter, so both loads must
        // yield a prefab for this to finish.
        await UniTask.WaitUntil(() => fxResource.fxPrefab != null && fxResource.fxPreviewPrefab
        != null);
        return fxResource;
    }
}
