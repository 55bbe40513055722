/*
 * Hero rarity tiers stored as a short, with NONE at -1 and tiers numbered from 1.
 */
namespace GameFeatures.Common.MinionData
{
    [System.Serializable]
    public enum HeroRarity : short
    {
        NONE = -1,
        COMMON = 1,
        EPIC = 2,
        LEGEND = 3,
    }
}
