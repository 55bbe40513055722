/*
 * Asset that pairs each hero rarity with a sprite and answers sprite lookups for a given rarity.
 */
using System;
using System.Collections.Generic;
using GameFeatures.Common.MinionData;
using UnityEngine;

[CreateAssetMenu(fileName = "HeroRaritySprConfig", menuName = "Configs/Minion/HeroRaritySprConfig")]
public class HeroRaritySprConfig : ScriptableObject
{
   [Serializable]
   public struct HeroRarityImgSelectorConfig
   {
      public HeroRarity heroRarity;
      public Sprite sprite;
   }

   [SerializeField]
   private List<HeroRarityImgSelectorConfig> _spriteConfg;

   public Sprite GetSprite(HeroRarity heroRarity)
   {
      // The first matching entry wins; with no match, Find returns a default entry, so the sprite
      // returned is null.
      return _spriteConfg.Find(elem => elem.heroRarity == heroRarity).sprite;
   }
}
