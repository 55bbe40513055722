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
        // The previous handle is released before a new load, so only one loaded icon is held at a
        // time.
        if (_iconCosmeticTypeLoadHandler.IsValid())
        {
            Addressables.Release(_iconCosmeticTypeLoadHandler);
        }

        var imageRef      = _sprConfig.GetSpite(cosmeticType);
        _iconCosmeticTypeLoadHandler = Addressables.LoadAssetAsync<Sprite>(imageRef);
        // async void: when calls overlap, whichever load finishes last sets the sprite.
        imgTarget.sprite = await _iconCosmeticTypeLoadHandler;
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
