using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Back bling preview for the detail screen, spawned at a fixed point instead of on a skin.
/// </summary>
internal class DetailBackblingCosmeticProvider : CosmeticProviderIndependenceSkin
{
    [SerializeField] private Transform spawnPoint;
    public override CosmeticAddInType GetCosmeticType()
    {
        return CosmeticAddInType.BackBlingCosmetic;
    }

    /// <summary>
    /// If the loaded resource is not a back bling, or a later selection or an unequip replaced the
    /// load meanwhile, it returns before the base call, so the done event is not raised.
    /// </summary>
    protected override async void ChangeCosmetic(CosmeticConfigBase cosmeticConfig)
    {
        var cosmeticId = _cacheCosmeticId;
        ICosmeticResource iCosmeticResource = await cosmeticConfig.LoadResourceT(_addressableResourceCache);
        if (iCosmeticResource is not BackBlingCosmeticResource backBlingCosmeticResource || cosmeticId != _cacheCosmeticId)
        {
            return;
        }

        _currentGameObject = _poolSO.TryDespawnOldAndSpawnNew(
            _currentGameObject,
            backBlingCosmeticResource.backBlingPrefab,
            spawnPoint);
        base.ChangeCosmetic(cosmeticConfig);
    }
}
