using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Footprint preview for the detail screen, using the preview prefab rather than the in-game
/// effect.
/// </summary>
internal class DetailFootPrintProvider : CosmeticProviderIndependenceSkin
{
    [SerializeField] private Transform spawnPoint;

    public override CosmeticAddInType GetCosmeticType()
    {
        return CosmeticAddInType.FootprintCometic;
    }

    /// <summary>
    /// A resource of another type, or a load that a later selection or an unequip replaced
    /// meanwhile, returns early, and no done event is raised.
    /// </summary>
    protected override async void ChangeCosmetic(CosmeticConfigBase cosmeticConfig)
    {
        var cosmeticId = _cacheCosmeticId;
        ICosmeticResource iCosmeticResource = await cosmeticConfig.LoadResourceT(_addressableResourceCache);
        if (iCosmeticResource is not FXCosmeticResource fxCosmeticResource || cosmeticId != _cacheCosmeticId)
        {
            return;
        }

        _currentGameObject = _poolSO.TryDespawnOldAndSpawnNew(
            _currentGameObject,
            fxCosmeticResource.fxPreviewPrefab,
            spawnPoint);
        base.ChangeCosmetic(cosmeticConfig);
    }
}
