/// <summary>
/// A currency balance change: how much it moved and the balance after it.
/// </summary>
public struct ChangeCurrencyEventArg
{
    public float valueChange;
    public float valueAfterChanged;
}
