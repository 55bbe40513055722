/*
 * Skin rarity tiers with NONE at -1; a default value of 0 matches no member.
 */
namespace GameFeatures.Common.MinionData
{
    [System.Serializable]
    public enum SkinRarity
    {
        NONE = -1,
        DEFAULT = 1,
        RARE = 2,
        MYTHIC = 3
    }
}
