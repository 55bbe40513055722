/*
 * Fly-craft cosmetic config with six addressable references, four animation clips and two
 * GameObjects, plus four default clips assigned directly. LoadResource requests all six through
 * the shared cache and counts the callbacks. It copies the defaults onto the result and waits
 * until the count reaches six. ReleaseResource unloads the fly-up, fly-up loop and fly-down clips
 * and the main fly-craft object through the same cache.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Localization;

/// <summary>
/// Cosmetic configuration for fly-craft cosmetics.
/// Contains references to animation and prefab addressable assets.
/// </summary>
[Serializable]
[CreateAssetMenu(fileName = "FlyCraftCosmeticConfig",
    menuName = "Configs/Cosmetics/FlyCraftCosmeticConfig")]
public class FlyCraftCosmeticConfig : CosmeticConfigBase
{
    /// <summary>
    /// These references are requested without a RuntimeKeyIsValid check, unlike in
    /// AnimationCosmeticConfig.
    /// </summary>
    public AssetReferenceT<AnimationClip> flyUpAnimationAssetRef;
    public AssetReferenceT<AnimationClip> flyUpLoopAnimationAssetRef;
    public AssetReferenceT<AnimationClip> flyDownAnimationAssetRef;
    public AssetReferenceT<AnimationClip> flyPreviewAssetRef;
    public AssetReferenceGameObject flyCraftGameObjectAssetRef;
    public AssetReferenceGameObject flyCraftGameObjectMenuAssetRef;
    
    /// <summary>
    /// The default clips are plain serialized clips; they are copied into the result without
    /// loading.
    /// </summary>
    public AnimationClip flyUpDefaultAnim;
    public AnimationClip flyUpLoopDefaultAnim;
    public AnimationClip flyDownDefaultAnim;
    public AnimationClip flyPreviewDefaultAnim;

    public override void ReleaseResource(AddressableResourceCache addressableLoader)
    {
        if (addressableLoader == null) return;
        addressableLoader.TryUnloadAssetHandle(flyUpAnimationAssetRef);
        addressableLoader.TryUnloadAssetHandle(flyUpLoopAnimationAssetRef);
        addressableLoader.TryUnloadAssetHandle(flyDownAnimationAssetRef);
        addressableLoader.TryUnloadAssetHandle(flyCraftGameObjectAssetRef);
    }

    public async UniTask<FlyCraftCosmeticResource> LoadResource(AddressableResourceCache addressableLoader)
    {
        // Each callback writes into this captured local, and the same local is returned after the
        // wait.
        FlyCraftCosmeticResource result = new FlyCraftCosmeticResource();
        // Counts upward, unlike the decrementing counter in AnimationCosmeticConfig. After five
        // callbacks it is 5 and the wait continues; the sixth callback brings it to 6.
        int loadedCount = 0;
        addressableLoader.GetAssetAsync(flyUpAnimationAssetRef, (AnimationClip resource) =>
        {
            result.flyUpAnimation = resource;
            loadedCount++;
        });
            
        addressableLoader.GetAssetAsync(flyUpLoopAnimationAssetRef, (AnimationClip resource) =>
        {
            result.flyUpLoopAnimation = resource;
            loadedCount++;
        });
        
        addressableLoader.GetAssetAsync(flyDownAnimationAssetRef, (AnimationClip resource) =>
        {
            result.flyDownAnimation = resource;
            loadedCount++;
        });
        
        addressableLoader.GetAssetAsync(flyPreviewAssetRef, (AnimationClip resource) =>
        {
            result.flyPreviewAnimation = resource;
            loadedCount++;
        });
        
        addressableLoader.GetAssetAsync(flyCraftGameObjectAssetRef, (GameObject resource) =>
        {
            result.flyCraftGameObject = resource;
            loadedCount++;
        });
        
        addressableLoader.GetAssetAsync(flyCraftGameObjectMenuAssetRef, (GameObject resouce) =>
        {
            result.flycraftGameObjectMenu = resouce;
            loadedCount++;
        });

        // The defaults are set after the requests are issued. They touch different fields than the
        // callbacks, so this order does not matter.
        result.flyUpDefaultAnim = flyUpDefaultAnim;
        result.flyUpLoopDefaultAnim = flyUpLoopDefaultAnim;
        result.flyDownDefaultAnim = flyDownDefaultAnim;
        result.flyPreviewDefaultAnim = flyPreviewDefaultAnim;

        // Waits until all six load callbacks have completed, like the counter used in
        // AnimationCosmeticConfig.
        await UniTask.WaitUntil(() => loadedCount >= 6);

        return result;
    }
    
    /// <summary>
    /// Returns the same result as LoadResource, typed as ICosmeticResource.
    /// </summary>
    public override async UniTask<ICosmeticResource> LoadResourceT(AddressableResourceCache addressableLoader)
    {
        return await LoadResource(addressableLoader);
    }
}
