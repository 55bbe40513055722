using GameFeatures.Common.MinionData;
using UnityEngine;
using Cysharp.Threading.Tasks;
using UnityEngine.Events;
using System;
using System.Threading;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;


public class MenuHomeSkinControl : MonoBehaviour, ICharacterSkin
{
    [SerializeField]
    Transform skinContain;

    AddressableResourceCache addressableResourceCache = new AddressableResourceCache();

    private int lastSkinId = -1;

    [SerializeField]
    SkinConfig skinConfig;

    CancellationTokenSource loadingCancelToken;
    CancellationTokenSource waitingCancelToken;

    GameObject lastObject;

    bool isLockSpawn = false;

    [SerializeField]    
    public UnityEvent<Transform> OnSpawnModel;


    [SerializeField]
    public Action<GameObject, Animator> OnSpawnModelWithAnimator;  

    /// <summary>
    /// Only the newest request wins. A newer call cancels the older one's wait, and marks an
    /// in-flight load of another skin as stale so its result is not instantiated.
    /// </summary>
    public async UniTask SpawnSkin(int skinId)
    {
        
        try
        {
            SkinInfo skinInfo = skinConfig.GetSkinInfo(skinId);
            if (skinInfo.IsEmpty())
            {
                return;
            }

            // Cancel old load process, unless it loads this same skin: the check after the wait
            // then leaves that load to finish.
            if (loadingCancelToken != null && !loadingCancelToken.IsCancellationRequested && lastSkinId != skinId)
            {
                loadingCancelToken.Cancel();
            }

            if (waitingCancelToken != null)
            {
                waitingCancelToken.Cancel();
            }
            waitingCancelToken = new CancellationTokenSource();
            // Waits while another load holds the lock. A newer call cancels this wait, and the
            // exception is swallowed below.
            await UniTask.WaitUntil(() => !isLockSpawn, cancellationToken: waitingCancelToken.Token);


            // Checked after the wait so that a request for the skin already shown, or already
            // being loaded, does nothing.
            if (lastSkinId == skinId)
            {
                return;
            }

            lastSkinId = skinId;
            isLockSpawn = true;
            try
            {
                loadingCancelToken = new CancellationTokenSource();
            
                GameObject prefab = await addressableResourceCache.GetAssetAsync<GameObject>(skinInfo.addressableKeyMenuSkin);


                // A newer call cancels this token while the prefab loads, so a stale prefab never
                // replaces the current model.
                if (!loadingCancelToken.IsCancellationRequested)
                {
                    Destroy(lastObject);
                    lastObject = Instantiate(prefab, skinContain);
                    OnSpawnModel?.Invoke(lastObject.transform);

                    Animator anim = lastObject.GetComponent<Animator>();

                    if (anim)
                        OnSpawnModelWithAnimator?.Invoke(lastObject, anim);
                }
                else
                {
                    // The stale skin was never shown, so a later request for it must load again.
                    lastSkinId = -1;
                }
            }
            finally
            {
                // The lock is released on every path, including when the load throws.
                isLockSpawn = false;
            }
        }
        catch (OperationCanceledException) { }
    }

    /// <summary>
    /// Releases every asset the cache loaded for this control when it is destroyed.
    /// </summary>
    private void OnDestroy() {
        addressableResourceCache.UnloadAsyncAllAddressable().Forget();
    }

    public void AssignChangeSkinCallBack(Action<GameObject,Animator> calback)
    {
        OnSpawnModelWithAnimator += calback;
    }
}
