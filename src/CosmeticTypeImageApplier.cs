using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

public class CosmeticTypeImageApplier : MonoBehaviour
{
    [SerializeField] private Image     imgTarget;
    [SerializeField] private CosmeticTypeImgConfig _sprConfig;
    
    private AsyncOperationHandle<Sprite> _iconCosmeticTypeLoadHandler;

    public async void SetUpCosmeticType(CosmeticAddInType cosmeticType)
    {
        // A finished previous handle is released before a new load, so only one loaded icon is held at a
        // time. A still pending one releases itself when it completes.
        if (_iconCosmeticTypeLoadHandler.IsValid() && _iconCosmeticTypeLoadHandler.IsDone)
        {
            Addressables.Release(_iconCosmeticTypeLoadHandler);
        }

        var imageRef      = _sprConfig.GetSpite(cosmeticType);
        var handle = Addressables.LoadAssetAsync<Sprite>(imageRef);
        _iconCosmeticTypeLoadHandler = handle;
        // async void: when calls overlap, only the latest requested load sets the sprite.
        var sprite = await handle;
        if (!_iconCosmeticTypeLoadHandler.Equals(handle))
        {
            Addressables.Release(handle);
            return;
        }
        imgTarget.sprite = sprite;
    }

    private void OnDestroy()
    {
        // Frees the last loaded icon along with the component.
        if (_iconCosmeticTypeLoadHandler.IsValid())
        {
            Addressables.Release(_iconCosmeticTypeLoadHandler);
        }
    }
}
