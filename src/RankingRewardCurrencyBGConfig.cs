/*
 * Maps each CurrencyType to a background sprite reference from a serialized table. A currency with
 * no entry returns null, so callers must handle a missing background.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

[CreateAssetMenu(fileName = "RankingRewardCurrencyBGConfig",
    menuName = "Configs/RankingReward/BG/RankingRewardCurrencyBGConfig")]
public class RankingRewardCurrencyBGConfig : ScriptableObject
{
    [SerializeField] private CustomListToDictionary<CurrencyType, AssetReferenceSprite> _currencyBGs;

    public AssetReferenceSprite GetCurrencyBGKey(CurrencyType currencyType)
    {
        if (_currencyBGs.TryGetValue(currencyType, out AssetReferenceSprite result))
        {
            return result;
        }

        return null;
    }
}
