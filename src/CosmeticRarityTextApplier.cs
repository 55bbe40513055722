/*
 * Shows a rarity as text: the label is its enum name, colored from the rarity color config.
 */
using TMPro;
using UnityEngine;

public class CosmeticRarityTextApplier : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI txtTarget;
    [SerializeField] private CosmeticRarityColorConfig textConfig;

    public void ApplyRarity(CosmeticRarity rarity)
    {
        txtTarget.color = textConfig.GetColor(rarity);
        txtTarget.text = rarity.ToString();
    }
}
