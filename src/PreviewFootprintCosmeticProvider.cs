/*
 * Spawns the footprint effect preview under this object when the cosmetic changes, replacing the
 * previous instance through the pool.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class PreviewFootprintCosmeticProvider : LobbyCharacterCosmeticControlDependSkin<FXCosmeticResource>
{
    private GameObject footprintPreviewInstance;

    protected override void ChangeCosmetic()
    {
        footprintPreviewInstance = _poolSO.TryDespawnOldAndSpawnNew(footprintPreviewInstance, _cosmeticResource.fxPreviewPrefab, transform);

        base.ChangeCosmetic();
    }
}
