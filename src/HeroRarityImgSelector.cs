/*
 * Shows a hero rarity on one UI Image by asking the assigned sprite config for that rarity's
 * sprite.
 */
using GameFeatures.Common.MinionData;
using UnityEngine;
using UnityEngine.UI;

public class HeroRarityImgSelector : MonoBehaviour
{
   [SerializeField]
   private Image imgTarget;

   [SerializeField]
   private HeroRaritySprConfig sprConfig;

   public void SetHeroRarity(HeroRarity heroRarity)
   {
      imgTarget.sprite = sprConfig.GetSprite(heroRarity);
   }
}
