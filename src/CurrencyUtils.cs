/*
 * Looks up a currency's display name in the localization table, building the entry key from its
 * id; for example, id 3 gives "currency_name_3". One shared LocalizedString is reused for every
 * lookup, and each call sets its entry before awaiting. Any exception yields an empty string.
 */
using Cysharp.Threading.Tasks;
using UnityEngine.Localization;
using UnityEngine.Localization.Tables;

public static class CurrencyUtils
{
    private static LocalizedString currencyLocalize = new LocalizedString("currency_table", string.Empty);

    private const string CURRENCY_LOCALIZE_TABLE = "currency_table";
    private const string CURRENCY_NAME_FORMAT = "currency_name_{0}";

    /// <summary>
    /// Callback form for callers that can't await; the name is passed on once the lookup completes.
    /// </summary>
    public static async void GetCurrencyNameLocalize(int currencyId, System.Action<string> boxNameResult)
    {
        string boxName = await GetCurrencyNameLocalize(currencyId);
        boxNameResult?.Invoke(boxName);
    }

    public static async UniTask<string> GetCurrencyNameLocalize(int currencyId)
    {
        try
        {
            currencyLocalize.TableEntryReference = string.Format(CURRENCY_NAME_FORMAT, currencyId);
            var loadResult = await currencyLocalize.GetLocalizedStringAsync();

            return loadResult;
        }
        catch
        {
            return string.Empty;
        }
    }
}
