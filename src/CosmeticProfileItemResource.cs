/*
 * ScriptableObject pairing a profile cosmetic type ID and category with an addressable icon and
 * server-side info. The ID, category and icon are set in the inspector. The server info is
 * overwritten at runtime by CosmeticProfileConfigAsset after each server load.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using Quarito.ThetaDataAPI;

/// <summary>
/// Resource config for customize profile (avatar, border, meme...)
/// </summary>
[CreateAssetMenu(fileName = "CosmeticProfileItemResource", menuName = "Configs/Cosmetics/Profile/Profile")]
public class CosmeticProfileItemResource : ScriptableObject
{
    // Enum Index for Cosmetic
    [SerializeField]
    private int _cosmeticProfileTypeId;

    [SerializeField]
    private CosmeticProfileType _cosmeticProfileType;

    [SerializeField]
    private AssetReferenceSprite _sprIconRef;

    [SerializeField]
    private CosmeticProfileInfo _serverSideInfo;

    public AssetReferenceSprite SprIconRef => _sprIconRef; 

    public CosmeticProfileType CosmeticProfileType => _cosmeticProfileType;
    public int CosmeticProfileTypeId => _cosmeticProfileTypeId;
    public CosmeticProfileInfo ServerSideInfo => _serverSideInfo;

    /// <summary>
    /// The value is stored on the shared asset instance, so every holder of this asset sees it.
    /// </summary>
    public void SetServerSideInfo(CosmeticProfileInfo inServerSideInfo)
    {
        _serverSideInfo = inServerSideInfo;
    }
}
