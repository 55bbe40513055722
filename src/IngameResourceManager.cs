using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

/// <summary>
/// Loads the bundles a round needs before its scene starts (the map scene's dependencies and the
/// in-game skins of the players in the room) and holds the skins until the round's resources are
/// released.
/// </summary>
[CreateAssetMenu(fileName = "IngameResourceManagerAsset", menuName = "Data/IngameResourceManagerAsset")]
public class IngameResourceManager : ScriptableObject
{
    [SerializeField] private SkinConfig skinConfig;

    private readonly List<AsyncOperationHandle<GameObject>> skinHandles = new List<AsyncOperationHandle<GameObject>>();

    /// <summary>
    /// Releases what an earlier round held, then loads this round's; a cancel throws
    /// OperationCanceledException and what was loaded stays held until ReleaseIngameResource.
    /// </summary>
    public async UniTask PreloadIngameBundle(MapAsset mapAsset, List<RoomPlayerData> peopleInRoom,
        CancellationToken cancellationToken)
    {
        ReleaseIngameResource();
        cancellationToken.ThrowIfCancellationRequested();

        var loads = new List<UniTask>();
        if (mapAsset != null && !string.IsNullOrEmpty(mapAsset.Settings.Scene))
        {
            var sceneDependencies = Addressables.DownloadDependenciesAsync(mapAsset.Settings.Scene, true);
            loads.Add(sceneDependencies.ToUniTask(cancellationToken: cancellationToken));
        }

        var loadedKeys = new HashSet<string>();
        foreach (var key in CollectSkinKeys(peopleInRoom))
        {
            if (!loadedKeys.Add(key.RuntimeKey.ToString()))
                continue;
            var handle = Addressables.LoadAssetAsync<GameObject>(key);
            skinHandles.Add(handle);
            loads.Add(handle.ToUniTask(cancellationToken: cancellationToken));
        }

        await UniTask.WhenAll(loads);
        CommonLog.Log($"IngameResourceManager preloaded {skinHandles.Count} skins");
    }

    /// <summary>
    /// Lets go of every skin the last preload holds.
    /// </summary>
    public void ReleaseIngameResource()
    {
        foreach (var handle in skinHandles)
        {
            if (handle.IsValid())
                Addressables.Release(handle);
        }

        skinHandles.Clear();
    }

    /// <summary>
    /// The in-game skin prefabs of the room's players: the one the simulation's skin asset names
    /// and the one the skin config names for the battle end.
    /// </summary>
    private List<AssetReference> CollectSkinKeys(List<RoomPlayerData> peopleInRoom)
    {
        var keys = new List<AssetReference>();
        if (peopleInRoom == null || skinConfig == null || skinConfig.DicSkinInfo == null)
            return keys;

        foreach (var player in peopleInRoom)
        {
            if (player == null || player.playerData == null)
                continue;
            var skinInfo = skinConfig.GetSkinInfo(player.SkinIdUsing);
            if (skinInfo.IsEmpty())
                continue;

            var skinDataConfig = UnityDB.FindAsset<SkinDataConfig>(skinInfo.Skin.Id);
            var skinAsset = skinDataConfig != null ? skinDataConfig.GetUnityAsset() : null;
            if (skinAsset != null && skinAsset.SkinAssetReference != null && skinAsset.SkinAssetReference.RuntimeKeyIsValid())
                keys.Add(skinAsset.SkinAssetReference);
            if (skinInfo.IngameSkinAssetRef != null && skinInfo.IngameSkinAssetRef.RuntimeKeyIsValid())
                keys.Add(skinInfo.IngameSkinAssetRef);
        }

        return keys;
    }
}
