/*
 * Base for providers that show one cosmetic type without depending on a skin. OnChangeCosmeticData
 * reads this provider's id from the data and ignores a repeat of the cached id. Otherwise it
 * unequips when no config exists, or raises the start event and hands the config to
 * ChangeCosmetic. Subclasses load and spawn, then call the base ChangeCosmetic to raise the done
 * event.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

public abstract class CosmeticProviderIndependenceSkin : LobbyCharacterCosmeticPoolGameObject
{
    protected AddressableResourceCache _addressableResourceCache = new AddressableResourceCache();

    /// <summary>
    /// Starts at -1, so the first id received counts as new unless it is also -1.
    /// </summary>
    protected int _cacheCosmeticId = -1;

    public Action OnStartLoadCosmetic;
    public Action OnDoneLoadCosmetic;
    
    [SerializeField] protected CosmeticConfigAsset _cosmeticConfigAsset;
    
    public abstract CosmeticAddInType GetCosmeticType();

    internal override void OnChangeCosmeticData(CosmeticData cosmeticData)
    {
        var cosmeticId = cosmeticData.GetCosmeticID(GetCosmeticType());
        if (_cacheCosmeticId == cosmeticId)
        {
            return;
        }

        // The id is cached before the config lookup, so an unknown id unequips once and is then
        // ignored until a different id arrives.
        _cacheCosmeticId = cosmeticId;

        if (!_cosmeticConfigAsset.TryGetCosmeticConfig(_cacheCosmeticId, out var cosmeticConfig))
        {
            UnequipCosmetic();
            return;
        }
        
        OnStartLoadCosmetic?.Invoke();
        this.ChangeCosmetic(cosmeticConfig.unitySideConfig);
    }

    protected virtual void ChangeCosmetic(CosmeticConfigBase cosmeticConfig)
    {
        OnDoneLoadCosmetic?.Invoke();
    }

    protected virtual void UnequipCosmetic()
    {
    }
    
    protected virtual void OnDestroy()
    {
        if (_currentGameObject)
        {
            this._poolSO.DeSpawn(_currentGameObject);
        }

        // Starts unloading the cached addressables without awaiting the result.
        this._addressableResourceCache.UnloadAsyncAllAddressable().Forget();
    }
}
