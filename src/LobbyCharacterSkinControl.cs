/*
 * Swaps the lobby character's skin model when its cosmetic data carries a new skin ID. The prefab
 * is loaded through a shared addressable cache and spawned from a pool under this transform.
 * Callbacks registered through AssignChangeSkinCallBack receive the new instance and its Animator.
 * The asset handle is released when the next skin is loaded and on network despawn.
 */
using System;
using UnityEngine;

public class LobbyCharacterSkinControl : LobbyCharacterCosmeticPoolGameObject, ICharacterSkin
{
    [SerializeField] private SkinConfig _skinConfig;
    protected Action<GameObject, Animator> OnDoneChangeSkin;
    private UnityEngine.AddressableAssets.AssetReference _currentCosmeticElementAssetRef;


    internal override void OnChangeCosmeticData(CosmeticData cosmeticData)
    {
        // The ID is stored before the async load starts, so a repeat of the same ID during loading
        // does not start a second load.
        if (_currentCosmeticElementID == cosmeticData.SkinID)
        {
            return;
        }
        _currentCosmeticElementID = cosmeticData.SkinID;
        OnChangeSkin(_currentCosmeticElementID);
    }

    async void OnChangeSkin(int skinID)
    {
        var skinInfo = _skinConfig.GetSkinInfo(skinID);
        if (skinInfo.IsEmpty())
        {
            // An unknown ID falls back to a random skin from the config.
            skinInfo = _skinConfig.RandomSkin();
        }
        if (skinInfo.IsEmpty() || skinInfo.IngameSkinAssetRef == null)
        {
            return;
        }

        // The previous skin's handle is released before the new reference replaces it.
        _addressableResourceCacheSO.AddressableResourceCache.TryUnloadAssetHandle(_currentCosmeticElementAssetRef);
        _currentCosmeticElementAssetRef = skinInfo.IngameSkinAssetRef;

        var skinPrefab = await _addressableResourceCacheSO.AddressableResourceCache.GetAssetAsync<GameObject>(_currentCosmeticElementAssetRef);

        // The component may have been destroyed while the load was awaited; Unity's overloaded
        // comparison catches that.
        if (this != null)
        {
            _currentGameObject = _poolSO.TryDespawnOldAndSpawnNew(_currentGameObject, skinPrefab, this.transform);
            OnDoneChangeSkin?.Invoke(_currentGameObject, _currentGameObject.GetComponent<Animator>());

            // Includes inactive children and runs after the callbacks have received the instance.
            var anims = _currentGameObject.GetComponentsInChildren<FIMSpace.FTail.TailAnimator2>(includeInactive: true);
            for (int i = 0; i < anims.Length; i++)
            {
                GameObject.Destroy(anims[i]);
            }
        }
    }

    public void AssignChangeSkinCallBack(Action<GameObject, Animator> calback)
    {
        OnDoneChangeSkin += calback;
    }

    public override void OnNetWorkBehaviourDespawn()
    {
        base.OnNetWorkBehaviourDespawn();
        _addressableResourceCacheSO.AddressableResourceCache.TryUnloadAssetHandle(_currentCosmeticElementAssetRef);
    }
}
