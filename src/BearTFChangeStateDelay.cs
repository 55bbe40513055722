/// <summary>
/// How long the tile-fall bear waits when it goes from one state to another.
/// </summary>
[System.Serializable]
public struct BearTFChangeStateDelay
{
    public BearTFState curState;
    public BearTFState nextState;
    public float delay;
}
