/// <summary>
/// The mini-game a map plays; the analytics list it per round.
/// </summary>
public enum GameMode
{
    None,
    GreenLightRedLight,
    HotPotato,
    LaserDance,
    TileFall,
    ObstacleRacing
}
