/*
 * Avatar tile that loads a skin's avatar sprite through Addressables, shows it, reports the skin's
 * rarities, and relays clicks to a callback supplied with the skin. Only one load runs at a time,
 * and the previous handle is released before each new load and on destroy.
 */
using System;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

public class MinionSkinAvatarShow : MonoBehaviour
{
    [SerializeField]
    private Image imgSkinAvatar;

    [SerializeField]
    private SkinConfig skinConfig;
    
    [SerializeField]
    private UnityEvent<HeroRarity> OnShowHeroRarity;

    [SerializeField]
    private UnityEvent<SkinRarity> OnShowSkinRarity;

    private AsyncOperationHandle<Sprite> loadAvatarHandle;

    private bool isLoading = false;
    private bool isWaiting = false;
 
    private Action _onClickCallback;

    /// <summary>
    /// While a load runs, one extra call waits for it and then loads; further calls return early,
    /// although each still replaces the click callback first. Example: calls for skins 1, 2, 3 in a
    /// row load 1 then 2, with 3's callback kept.
    /// </summary>
    public async void ShowMinionAvatar(int skinId,
        Action onClickCallback = null)
    {
        var skinInfo = skinConfig.GetSkinInfo(skinId);
        if (skinInfo.IsEmpty())
        {
            CommonLog.Log("Error");
            return;
        }

        _onClickCallback = onClickCallback;
        
        if (isLoading)
        {
            if (isWaiting)
            {
                return;
            }
            isWaiting = true;
            
            await UniTask.WaitUntil(() => !isLoading);
            
            isWaiting = false;
        }
        
        if (loadAvatarHandle.IsValid())
        {
            Addressables.Release(loadAvatarHandle);
        }
        
        loadAvatarHandle = Addressables.LoadAssetAsync<Sprite>(skinInfo.minionAvatarSprKey);
        isLoading = true;
        var targetImageSprite = imgSkinAvatar;
        try
        {
            var spr = await loadAvatarHandle;
            targetImageSprite.sprite = spr;
            targetImageSprite = null;
        }
        finally
        {
            // Cleared even when the load throws, so a waiting call can proceed; in that case the
            // rarity events below do not fire.
            isLoading = false;
        }
        
        OnShowHeroRarity?.Invoke(skinInfo.HeroRarity);
        OnShowSkinRarity?.Invoke(skinInfo.SkinRarity);
    }

    public void OnClickAvatar()
    {
        _onClickCallback?.Invoke();
    }

    private void OnDestroy()
    {
        if (loadAvatarHandle.IsValid())
        {
            Addressables.Release(loadAvatarHandle);
        }
    }
}
