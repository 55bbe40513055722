/*
 * Colors the skin-rarity and hero-rarity labels from two color configs.
 */
using GameFeatures.Common.MinionData;
using TMPro;
using UnityEngine;

public class RarityTextColorSelector : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI targetSkinRarity;

	[SerializeField]
	private TextMeshProUGUI targetHeroRarity;
	
	[SerializeField]
	private HeroRarityColorConfig heroRarityTextColorConfig;
	
	[SerializeField]
	private SkinRarityTextColorConfig skinRarityTextColorConfig;

	public void SetSkinRarity(SkinRarity skinRarity)
	{
		// A label left unassigned is skipped, so either setter works when only one label is wired.
		if (!targetSkinRarity)
		{
			return;
		}
		
		targetSkinRarity.color = skinRarityTextColorConfig.GetTextColor(skinRarity);
	}

	public void SetHeroRarity(HeroRarity heroRarity)
	{
		if (!targetHeroRarity)
		{
			return;
		}
		
		targetHeroRarity.color = heroRarityTextColorConfig.GetColor(heroRarity);
	}
}
