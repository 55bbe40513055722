using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Preview glow at a fixed transform, using the preview prefab variant.
/// </summary>
internal class MenuPreviewGlowCosmeticProvider : CosmeticProviderIndependenceSkin
{
    [SerializeField]
    private Transform spawnPosition;
    /// <summary>
    /// The base's current object, so the base returns the glow to the pool when destroyed.
    /// </summary>
    private GameObject currentCosmetic { get => _currentGameObject; set => _currentGameObject = value; }

    public override CosmeticAddInType GetCosmeticType()
    {
        return CosmeticAddInType.GlowCosmetic;
    }

    protected override async void ChangeCosmetic(CosmeticConfigBase cosmeticConfig)
    {
        var cosmeticId = _cacheCosmeticId;
        // Non-FX resources are ignored, and so is a load that a later selection or an unequip
        // replaced meanwhile.
        if (!(await cosmeticConfig.LoadResourceT(_addressableResourceCache) is
            FXCosmeticResource fxResource) || cosmeticId != _cacheCosmeticId)
        {
            return;
        }

        // Replaces any previous preview glow through the pool.
        currentCosmetic = GameObjectPoolSOExtention.TryDespawnOldAndSpawnNew(
            _poolSO, currentCosmetic, fxResource.fxPreviewPrefab, spawnPosition);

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
