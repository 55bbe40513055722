/*
 * Sets the image's sprite to the one configured for a skin rarity.
 */
using GameFeatures.Common.MinionData;
using UnityEngine;
using UnityEngine.UI;

public class SkinRarityImgSelector : MonoBehaviour
{
	[SerializeField]
	private Image imgTarget;

	[SerializeField]
	private SkinRaritySprConfig raritySprConfig;

	public void SetSkinRarityRarity(SkinRarity skinRarity)
	{
		imgTarget.sprite = raritySprConfig.GetSprite(skinRarity);
	}
}
