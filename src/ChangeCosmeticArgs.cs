/// <summary>
/// A cosmetic equip change: the slot type and the id of the cosmetic now in it.
/// </summary>
[System.Serializable]
public struct ChangeCosmeticArgs
{
    public CosmeticAddInType cosmeticType;
    public int newCosmeticId;
}
