/*
 * Swaps the target image to the sprite that CosmeticRaritySpriteConfigSO configures for a given
 * rarity.
 */
using UnityEngine;
using UnityEngine.UI;

internal class CosmeticRaritySpriteApplier : MonoBehaviour
{
    [SerializeField] private Image imgTarget;
    [SerializeField] private CosmeticRaritySpriteConfigSO spriteConfigSO;

    public void ApplyCosmeticRarity(CosmeticRarity cosmeticRarity)
    {
        imgTarget.sprite = spriteConfigSO.GetCosmeticSprite(cosmeticRarity);
    }
}
