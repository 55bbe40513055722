/// <summary>
/// The kind of a cosmetic; an add-in's value times 1,000,000 is the base of its cosmetic ids.
/// </summary>
public enum CosmeticAddInType
{
    None = 0,
    Skin = 1,
    GlowCosmetic = 10,
    DanceCosmetic = 12,
    FootprintCometic = 13,
    BackBlingCosmetic = 15,
    FlyCosmetic = 16,
    Unknown = 99
}
