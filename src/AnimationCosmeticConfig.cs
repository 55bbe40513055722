/*
 * Describes an animation cosmetic as addressable references to an intro clip, a loop clip and a
 * prefab, plus fallback clips assigned directly. LoadResource requests only the references whose
 * runtime key is valid, through the shared AddressableResourceCache. It counts pending callbacks
 * and waits until each has reported, then returns a struct holding the loaded assets and the
 * fallbacks. ReleaseResource asks the same cache to unload those three references, so it pairs
 * with a load made through that cache.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Localization;

/// <summary>
/// Cosmetic configuration specifically for animation-based cosmetics.
/// Encapsulates asset addressing and how to load/release Unity resources.
/// </summary>
[Serializable]
[CreateAssetMenu(fileName = "AnimationCosmeticConfig",
    menuName = "Configs/Cosmetics/AnimationCosmeticConfig")]
public class AnimationCosmeticConfig : CosmeticConfigBase
{
    /// <summary>
    /// Optional: when its runtime key is invalid, no load is requested and animationIn stays null
    /// in the result.
    /// </summary>
    [SerializeField] private AssetReferenceT<AnimationClip> animationInAssetRef;
    [SerializeField] private AssetReferenceT<AnimationClip> animationLoopAssetRef;
    [SerializeField] private AssetReferenceGameObject prefabAssetRef;
    [SerializeField] private AnimationClip default_AnimationInAssetRef;
    [SerializeField] private AnimationClip default_AnimationLoopAssetRef;
    [SerializeField] private AssetReference image;
    
    public override void ReleaseResource(AddressableResourceCache addressableLoader)
    {
        // A null loader returns without unloading anything.
        if (addressableLoader == null) return;
        addressableLoader.TryUnloadAssetHandle(animationInAssetRef);
        addressableLoader.TryUnloadAssetHandle(animationLoopAssetRef);
        addressableLoader.TryUnloadAssetHandle(prefabAssetRef);
    }

    public async UniTask<AnimationCosmeticAssetResource> LoadResource(AddressableResourceCache addressableLoader)
    {
        // Each field is set up front so the struct local is fully assigned before the lambdas
        // below capture it; the callbacks then write into this same local, which is what gets
        // returned.
        AnimationCosmeticAssetResource result;
        result.animationIn = null;
        result.animationLoop = null;
        result.animationGOPrefab = null;
        result.defaultAnimationIn = default_AnimationInAssetRef;
        result.defaultAnimationLoop = default_AnimationLoopAssetRef;
        
        // Counts outstanding loads, incremented before each request and decremented in its
        // callback. With all three keys valid it peaks at 3 and returns to 0 after the third
        // callback. With none valid it stays 0, and the wait below finishes at once.
        int totalTaskLoading = 0;
        if (animationInAssetRef.RuntimeKeyIsValid())
        {
            totalTaskLoading++;
            addressableLoader.GetAssetAsync(animationInAssetRef, (AnimationClip resource) =>
            {
                result.animationIn = resource;
                totalTaskLoading--;
            });
        }
        
        if (animationLoopAssetRef.RuntimeKeyIsValid())
        {
            totalTaskLoading++;
            addressableLoader.GetAssetAsync(animationLoopAssetRef, (AnimationClip resource) =>
            {
                result.animationLoop = resource;
                totalTaskLoading--;
            });
        }
        
        if (prefabAssetRef.RuntimeKeyIsValid())
        {
            totalTaskLoading++;
            addressableLoader.GetAssetAsync(prefabAssetRef, (GameObject resource) =>
            {
                result.animationGOPrefab = resource;
                totalTaskLoading--;
            });
        }
        
        // Polls until every requested callback has run; if a callback never fires, this await
        // never completes.
        await UniTask.WaitUntil(() => totalTaskLoading == 0);
        
        return result;
    }
    
    /// <summary>
    /// The struct result is boxed to be returned as ICosmeticResource.
    /// </summary>
    public override async UniTask<ICosmeticResource> LoadResourceT(AddressableResourceCache addressableLoader)
    {
        return await LoadResource(addressableLoader);
    }
    
}
