/// <summary>
/// Whether a person in the match room plays or only watches; some callers name the watcher
/// SPECTATOR.
/// </summary>
public enum PlayerInRoomType
{
    Player,
    Spectator,
    SPECTATOR = Spectator
}
