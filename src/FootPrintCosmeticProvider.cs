/*
 * Spawns the footprint effect under the current skin and makes sure it carries a
 * LobbyFxCharacterOnGround component, adding one when the component is absent.
 */
using UnityEngine;

public class FootPrintCosmeticProvider : LobbyCharacterCosmeticControlDependSkin<FXCosmeticResource>,
    IPoolerNetWorkBehaviour
{
    protected override void ChangeCosmetic()
    {
        _currentGameObject = _poolSO.TryDespawnOldAndSpawnNew(
            _currentGameObject,
            _cosmeticResource.fxPrefab,
            currentSkin.transform);
        
        if (!_currentGameObject.TryGetComponent<LobbyFxCharacterOnGround>(out var lobbyFxCharacterOnGround))
        {
            _currentGameObject.AddComponent<LobbyFxCharacterOnGround>();
        }
    }
}
