/*
 * Maps skin rarities to text colors through a serialized list of pairs.
 */
using System.Collections.Generic;
using GameFeatures.Common.MinionData;
using UnityEngine;

[CreateAssetMenu(fileName = "SkinRarityTextColorConfig",
	menuName = "Configs/Minion/SkinRarityTextColorConfig")]
public class SkinRarityTextColorConfig : ScriptableObject
{
	[System.Serializable]
	public struct SkinRarityTextColorSelectorConfig
	{
		public SkinRarity skinRarity;
		public Color color;
	}

	[SerializeField]
	private List<SkinRarityTextColorSelectorConfig> skinRarityConfig;

	public Color GetTextColor(SkinRarity skinRarity)
	{
		// The entries are structs, so a rarity with no entry yields all-zero transparent black.
		return skinRarityConfig.Find(elem => elem.skinRarity == skinRarity).color;
	}
}
