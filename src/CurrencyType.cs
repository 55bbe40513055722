/// <summary>
/// A currency, as the server numbers it (the type of a CURRENCY item).
/// </summary>
public enum CurrencyType
{
    None = 0,
    Enhancer = 1,
    Coin = 2
}
