namespace Quarito
{
    /// <summary>
    /// The kind of a game event; LoadingBattleEndToHome names it (so Unity's EventType does not
    /// clash there) and no value of it is used.
    /// </summary>
    public enum EventType
    {
        None
    }
}
