/*
 * Static helpers that read game state from the verified frame that QuantumGameUpdater caches, or
 * from the default QuantumRunner.
 */
using System;
using TMPro;
using Cysharp.Threading.Tasks;
using JetBrains.Annotations;
using Quantum;
using UnityEngine;
using Object = UnityEngine.Object;

public static class IngameUtils
{   
    /// <summary>
    /// Returns false when no verified frame is cached yet, or when the entity has no PlayerComp.
    /// Otherwise the session decides from the component's player ref.
    /// </summary>
    public static bool CheckIsLocalPlayer(EntityRef playerEntity)
    {
        var frame = QuantumGameUpdater.verifyFrame;
        if (frame == null)
        {
            return false;
        }

        if (!frame.TryGet<PlayerComp>(playerEntity, out var player))
        {
            return false;
        }

        return QuantumRunner.Default.Game.Session.IsLocalPlayer((int) player.playerRef);
    }
    
    /// <summary>
    /// Returns the length of the first non-empty eliminated-user list it finds, or 0 when no
    /// tracker has one. Any further trackers are not summed.
    /// </summary>
    public static unsafe int GetCurrentEliminatedPlayerCount(this Frame f)
    {
        var playerFilter = f.Filter<ListPlayerEliminatedTrackComp>();
        
        while (playerFilter.NextUnsafe(out var entityRef, out var playerUnSafe))
        {
            if (playerUnSafe->refListEliminatedUserId.TryGetListNotEmpty(f, out var listEliminatedUserId))
            {
                return listEliminatedUserId.Count;
            }
        }

        return 0;
    }

    /// <summary>
    /// Unlike the count above, this checks every tracker and returns true as soon as any of their
    /// lists contains the user id.
    /// </summary>
    public static unsafe bool CheckPlayerLose(Frame f, string userId)
    {
        var playerFilter = f.Filter<ListPlayerEliminatedTrackComp>();
        
        while (playerFilter.NextUnsafe(out var entityRef, out var playerUnSafe))
        {
            if (playerUnSafe->refListEliminatedUserId.TryGetListNotEmpty(f, out var listEliminatedUserId) && listEliminatedUserId.Contain(userId))
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Waits for a verified frame, then resolves the runtime config's map reference against it.
    /// Returns the linked Unity asset, or null if the id is not found.
    /// </summary>
    public static async UniTask<MapAsset> GetMapAssetCurrentGame()
    {
        await UniTask.WaitUntil(() => QuantumRunner.Default != null && QuantumRunner.Default.Game != null && QuantumRunner.Default.Game.Frames.Verified != null);
        var mapAssetRef = QuantumRunner.Default.Game.Configurations.Runtime.Map;
        if (QuantumRunner.Default.Game.Frames.Verified.TryFindAsset(mapAssetRef.Id, out Map map))
        {
            return map.GetUnityAsset();
        }

        return null;
    }

    public static async UniTask WaitEntityReadyAtVerifyFrame(EntityView entityView)
    {
        // This returns as soon as QuantumGameUpdater has stored any verified frame.
        await UniTask.WaitUntil(() => QuantumGameUpdater.verifyFrame != null);
    }

    public static async UniTask<RoomPlayerData> GetRoomPlayerDataForEntity([NotNull] this MatchFoundDataAsset matchFoundDataAsset, EntityView entityView)
    {
        await WaitEntityReadyAtVerifyFrame(entityView);
        var frame = QuantumGameUpdater.verifyFrame;
        // Entities without RuntimePlayerDataComp get null. Otherwise the user id stored on the
        // component selects the room record.
        if (!frame.TryGet<RuntimePlayerDataComp>(entityView.EntityRef, out var runtimePlayerData))
        {
            return null;
        }

        var roomPlayerData = matchFoundDataAsset.GetRoomPlayerDataByUserId(runtimePlayerData.UserId);

        return roomPlayerData;
    }
}
