/*
 * Places a pooled back bling object on a named attach point found deep in the current skin's
 * hierarchy, and lets callers show, hide or remove it. On a skin change the attach point is looked
 * up before the base handler runs, so anything the base triggers afterwards already sees the new
 * skin's point.
 */
using UnityEngine;

public class BackBlingCosmeticProvider : LobbyCharacterCosmeticControlDependSkin<BackBlingCosmeticResource>
{
    private const string BACK_BLING_ATTACH_POINT_NAME = "BackBlingAttachPoint";
    private Transform _backBlingAttachPoint;
    
    protected override void OnChangeSkin(GameObject skin, Animator animator)
    {
        _backBlingAttachPoint = skin.transform.FindDeepChild(BACK_BLING_ATTACH_POINT_NAME);
        base.OnChangeSkin(skin, animator);
    }

    protected override async void ChangeCosmetic()
    {
        _currentGameObject = _poolSO.TryDespawnOldAndSpawnNew(
            _currentGameObject,
            _cosmeticResource.backBlingPrefab,
            _backBlingAttachPoint);
        // Resets the offset so the object sits exactly on the attach point, whatever local
        // position the pooled instance had before.
        _currentGameObject.transform.localPosition = Vector3.zero;
        base.ChangeCosmetic();
    }

    public void EnableBackBling()
    {
        if (_currentGameObject)
        {
            _currentGameObject.SetActive(true);
        }
    }

    public void DisableBackbling()
    {
        if (_currentGameObject)
        {
            _currentGameObject.SetActive(false);
        }
    }

    protected override void UnequipCosmetic()
    {
        if (_currentGameObject)
        {
            this._poolSO.DeSpawn(_currentGameObject);
            // Cleared after the despawn so later enable, disable and spawn calls do not touch the
            // returned instance.
            _currentGameObject = null;
        }
        base.UnequipCosmetic();
    }
}
