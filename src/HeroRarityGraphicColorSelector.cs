using GameFeatures.Common.MinionData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours a graphic with the colour the shared config gives a hero rarity.
/// </summary>
public class HeroRarityGraphicColorSelector : MonoBehaviour
{
    [SerializeField] private Graphic _graphicTarget;
    [SerializeField] private HeroRarityColorConfig _config;

    public void ApplyRarity(HeroRarity heroRarity)
    {
        _graphicTarget.color = _config.GetColor(heroRarity);
    }
}
