/// <summary>
/// What the local player is doing, as the client tracks it.
/// </summary>
public enum PlayerStatus
{
    Offline,
    Online,
    InParty,
    FindMatch,
    PreInGame,
    InGame
}
