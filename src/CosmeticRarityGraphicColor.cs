/*
 * Tints any UI Graphic with the color that CosmeticRarityColorConfig holds for a given rarity.
 */
using UnityEngine;
using UnityEngine.UI;

public class CosmeticRarityGraphicColor : MonoBehaviour
{
    [SerializeField] private Graphic _graphicTarget;
    [SerializeField] private CosmeticRarityColorConfig _config;

    public void ApplyRarity(CosmeticRarity rarity)
    {
        var rarityColor = _config.GetColor(rarity);
        _graphicTarget.color = rarityColor;
    }
}
