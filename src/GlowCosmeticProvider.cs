using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

/// <summary>
/// In-game glow: spawns the FX prefab at a fixed transform through the pool.
/// </summary>
public class GlowCosmeticProvider : CosmeticProviderIndependenceSkin
{
    [SerializeField]
    private Transform spawnPosition;

    /// <summary>
    /// The base's current object, so the base returns the glow to the pool when destroyed.
    /// </summary>
    private GameObject currentCosmetic { get => _currentGameObject; set => _currentGameObject = value; }

    public void DisableGlowEffect()
    {
        if (currentCosmetic)
        {
            currentCosmetic.SetActive(false);
        }
    }
    
    public void EnableGlowCosmetic()
    {
        if (currentCosmetic)
        {
            currentCosmetic.SetActive(true);
        }
    }
    
    public override CosmeticAddInType GetCosmeticType()
    {
        return CosmeticAddInType.GlowCosmetic;
    }

    protected override async void ChangeCosmetic(CosmeticConfigBase cosmeticConfig)
    {
        var cosmeticId = _cacheCosmeticId;
        // Only FX resources apply; any other resource type, or a load that a later selection or
        // an unequip replaced meanwhile, leaves the current glow unchanged.
        if (!(await cosmeticConfig.LoadResourceT(_addressableResourceCache) is
            FXCosmeticResource fxResource) || cosmeticId != _cacheCosmeticId)
        {
            return;
        }

        // The pool helper swaps the old instance for the new one, so only one glow stays live.
        currentCosmetic = GameObjectPoolSOExtention.TryDespawnOldAndSpawnNew(
            _poolSO, currentCosmetic, fxResource.fxPrefab, spawnPosition);

        base.ChangeCosmetic(cosmeticConfig);
    }

    protected override void UnequipCosmetic()
    {
        if (currentCosmetic)
        {
            _poolSO.DeSpawn(currentCosmetic);
            currentCosmetic = null;
        }

        base.UnequipCosmetic();
    }
}
