/*
 * Maps each currency type to an addressable sprite reference set in the inspector.
 * GetCurrencyIconKey returns that reference, or null when the type has no entry.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

[CreateAssetMenu(fileName = "CurrencyIconSprConfig", menuName = "Configs/Currency/CurrencyIconSprConfig")]
public class CurrencyIconSprConfig : ScriptableObject
{
    [SerializeField] private CustomListToDictionary<CurrencyType, AssetReferenceSprite> currencyIcon;

    public AssetReferenceSprite GetCurrencyIconKey(CurrencyType currencyType)
    {
        if (currencyIcon.TryGetValue(currencyType, out var value))
        {
            return value;
        }

        return null;
    }
}
