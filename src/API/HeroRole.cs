namespace API
{
    /// <summary>
    /// A hero's role in the box answer's hero info; the answer names none the game reads.
    /// </summary>
    public enum HeroRole
    {
        NONE = -1
    }
}
