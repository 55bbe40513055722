/// <summary>
/// One cosmetic change sent in the lobby: the slot type and its id (an add-in id is sent
/// encrypted by LobbyCosmeticIdEncrypter, a skin id as is).
/// </summary>
[System.Serializable]
public struct LobbyCosmeticDataItem
{
    public CosmeticAddInType Type;
    public ushort CosmeticID;
}
