using Cysharp.Threading.Tasks;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.ResourceProviders;
public static class AddressablesUtils
{
    /// <summary>
    /// Reuses a finished handle's asset. Otherwise it starts a new load.
    /// </summary>
    public static async UniTask<T> CheckLoadAssetRef<T>(this AssetReference assetRef) where T : UnityEngine.Object
    {
        // If current Addressable is already done...
        if (assetRef.IsValid() && assetRef.IsDone)
        {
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
