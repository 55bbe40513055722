/*
 * Spawns the footprint effect under the current skin, passes the new object to
 * OnDoneCreateCosmetic listeners, and then runs the base change; only one such component may sit
 * on an object.
 */
using System;
using UnityEngine;

[DisallowMultipleComponent]
public class IngameFootPrintCosmeticProvider : LobbyCharacterCosmeticControlDependSkin<FXCosmeticResource>
{
    public Action<GameObject> OnDoneCreateCosmetic;
    
    protected override void ChangeCosmetic()
    {
        _currentGameObject = _poolSO.TryDespawnOldAndSpawnNew(
            _currentGameObject,
            _cosmeticResource.fxPrefab,
            currentSkin.transform);
        
        OnDoneCreateCosmetic?.Invoke(_currentGameObject);
        base.ChangeCosmetic();
    }
}
