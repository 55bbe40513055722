/*
 * Looks up minion texts in the "feature_minion" localization table and returns them through
 * callbacks. Each key is a fixed prefix followed by the string form of a value, such as a skin's
 * rarity or hero type id. All lookups share one LocalizedString and one StringBuilder, and each
 * call sets the entry reference just before its async lookup. Results come back after the await,
 * not before the method returns.
 */
using System;
using GameFeatures.Common.MinionData;
using Cysharp.Threading.Tasks;
using UnityEngine.Localization;
using UnityEngine.Localization.Tables;

public static class MinionUtils
{
	/// <summary>
	/// The table is fixed here; only the entry reference changes per lookup.
	/// </summary>
	private const string MINION_LOCALIZE_TABLE_NAME = "feature_minion";

	private const string HERO_RARITY_STR_KEY_FORMAT = "hero_rarity_";

	private const string SKIN_RARITY_STR_KEY_FORMAT = "skin_rarity_";

	private const string HERO_DESC_KEY_FORMAT = "hero_desc_";

	private const string HERO_UNIFORM_NAME_KEY_FORMAT = "hero_uniform_name_";

	private const string EVOVLE_MINION_SUCCESS = "evolve_minion_success";

	private static LocalizedString localizeMinion = new LocalizedString(MINION_LOCALIZE_TABLE_NAME, string.Empty);

	private static System.Text.StringBuilder sbUtils = new System.Text.StringBuilder();

	public static void GetStrHeroRarity(this SkinInfo skinInfo, System.Action<string> resultCallback)
	{

		// A rarity whose string form is "3" yields the key "hero_rarity_3".
		GetLocalizeString(HERO_RARITY_STR_KEY_FORMAT, skinInfo.HeroRarity, resultCallback);
	}

	public static async void GetStrEvolveSuccess(System.Action<string> resultCallback)
	{
		string result;

		// A fixed key with no suffix, unlike the prefixed lookups.
		localizeMinion.TableEntryReference = EVOVLE_MINION_SUCCESS;
		result = await localizeMinion.GetLocalizedStringAsync();

		resultCallback?.Invoke(result);
	}

	public static void GetStrSkinRarity(this SkinInfo skinInfo, System.Action<string> resultCallback)
	{
		GetLocalizeString(SKIN_RARITY_STR_KEY_FORMAT, skinInfo.SkinRarity, resultCallback);
	}

	public static void GetStrHeroDesc(this SkinInfo skinInfo, System.Action<string> resultCallback)
	{
		GetLocalizeString(HERO_DESC_KEY_FORMAT, skinInfo.HeroTypeId, resultCallback);
	}

	/// <summary>
	/// One lookup feeds the callback: the item's uniform (id 0 when the item has none).
	/// </summary>
	public static void GetUniformName(this SkinInfo skinInfo, System.Action<string> resultCallback)
	{
		GetLocalizeString(HERO_UNIFORM_NAME_KEY_FORMAT, skinInfo.UniformId, resultCallback);
	}

	private static void GetLocalizeString(string format, object keyName, System.Action<string> resultCallback)
	{
		// Convert.ToString turns a null value into an empty string, which leaves the key as the
		// bare prefix.
		GetLocalizeString(format, System.Convert.ToString(keyName), resultCallback);
	}

	private static async void GetLocalizeString(string format, string keyName, System.Action<string> resultCallback)
	{
		string result;

		// Clearing first keeps the previous key from being prepended to this one.
		sbUtils.Clear();
		sbUtils.Append(format);
		sbUtils.Append(keyName);

		localizeMinion.TableEntryReference = sbUtils.ToString();

		// The callback runs after this await, on the continuation.
		result = await localizeMinion.GetLocalizedStringAsync();

		resultCallback?.Invoke(result);
	}
}
