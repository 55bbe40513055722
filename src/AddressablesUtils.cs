using Cysharp.Threading.Tasks;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.ResourceProviders;
public static class AddressablesUtils
{
    /// <summary>
    /// Reuses an existing handle's asset, waiting for it while it loads. Otherwise it starts a new load.
    /// </summary>
    public static async UniTask<T> CheckLoadAssetRef<T>(this AssetReference assetRef) where T : UnityEngine.Object
    {
        // If current Addressable already has a handle, wait for it...
        if (assetRef.IsValid())
        {
            if (!assetRef.IsDone)
            {
                await assetRef.OperationHandle;
            }
            // Yields null when the loaded asset is not a T.
            return assetRef.Asset as T;
        }

        var tempAssetRef = assetRef.LoadAssetAsync<T>();
        return await tempAssetRef;
    }

    public static void TryReleaseResource(this AssetReference assetRef)
    {
        // References never loaded are skipped.
        if (assetRef.IsValid())
        {
            assetRef.ReleaseAsset();
        }
    }


}
