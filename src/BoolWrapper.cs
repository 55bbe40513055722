/// <summary>
/// Wraps one serializable bool so the flag can be stored as an object.
/// </summary>
[System.Serializable]
public class BoolWrapper
{
    public bool isPassCondition;
}
