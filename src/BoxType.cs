/// <summary>
/// A box, as the server numbers it (the type of a BOX item).
/// </summary>
public enum BoxType
{
    None = 0,
    RivalBox = 1,
    GrandBox = 2
}
