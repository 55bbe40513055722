using System.Collections.Generic;
using GameFeatures.Common.MinionData;
using UnityEngine;

/// <summary>
/// The colour that marks each hero rarity (labels, card frames).
/// </summary>
[CreateAssetMenu(fileName = "HeroRarityColorConfig", menuName = "Configs/Minion/HeroRarityColorConfig")]
public class HeroRarityColorConfig : ScriptableObject
{
    [System.Serializable]
    public struct HeroRarityColorConfigModel
    {
        public HeroRarity heroRarity;
        public Color color;
    }

    [SerializeField] private List<HeroRarityColorConfigModel> listConfig = new List<HeroRarityColorConfigModel>();

    /// <summary>
    /// The first listed colour of the rarity; an unlisted rarity gives default(Color), transparent.
    /// </summary>
    public Color GetColor(HeroRarity heroRarity)
    {
        return listConfig.Find(elem => elem.heroRarity == heroRarity).color;
    }
}
