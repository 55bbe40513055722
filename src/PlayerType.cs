/// <summary>
/// Whether a player of the match is a person or a bot; some callers name the person PLAYER.
/// </summary>
public enum PlayerType
{
    Human = 0,
    Bot = 1,
    PLAYER = Human
}
