/// <summary>
/// A cosmetic's rarity, as the server numbers it (1 to 3).
/// </summary>
public enum CosmeticRarity
{
    Normal = 1,
    Rare = 2,
    Epic = 3
}
