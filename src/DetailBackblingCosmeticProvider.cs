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
    /// If the loaded resource is not a back bling, it returns before the base call, so the done
    /// event is not raised.
    /// </summary>
    protected override async void ChangeCosmetic(CosmeticConfigBase cosmeticConfig)
    {
        ICosmeticResource iCosmeticResource = await cosmeticConfig.LoadResourceT(_addressableResourceCache);
        if (iCosmeticResource is not BackBlingCosmeticResource backBlingCosmeticResource)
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
