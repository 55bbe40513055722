/// <summary>
/// What the tile-fall bear decoration is doing: standing and turning, walking, or waving.
/// </summary>
public enum BearTFState
{
    Idle,
    Walk,
    Wave
}
