/*
 * Maps skin rarities to sprites through a serialized list of pairs.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "SkinRaritySprConfig", menuName = "Configs/Minion/SkinRaritySprConfig")]
class SkinRaritySprConfig : ScriptableObject
{
	[System.Serializable]
	public struct SkinRarityImgSelectorConfig
	{
		public GameFeatures.Common.MinionData.SkinRarity skinRarity;
		public Sprite sprite;
	}
	
	[SerializeField] 
	private List<SkinRarityImgSelectorConfig> _spriteConfg;
	
	public Sprite GetSprite(GameFeatures.Common.MinionData.SkinRarity skinRarity)
	{
		// The entries are structs, so a rarity with no entry yields a default entry and a null
		// sprite.
		return _spriteConfg.Find(elem => elem.skinRarity == skinRarity).sprite;
	}
}
