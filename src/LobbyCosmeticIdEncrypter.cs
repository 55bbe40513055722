/// <summary>
/// Maps a cosmetic id to a 16-bit value as the remainder modulo the type value times 1,000,000, and
/// maps it back by adding that product; for a type with value 2, id 2000005 gives 5, and 5 gives
/// 2000005.
/// </summary>
public static class LobbyCosmeticIdEncrypter
{
    private const int COSMETIC_ID_BASE = 1000000;

    public static ushort Encrypt(CosmeticAddInType cosmeticType, int cosmeticId)
    {
        return (ushort)(cosmeticId % ((int)cosmeticType * COSMETIC_ID_BASE));
    }

    public static int Decrypt(CosmeticAddInType cosmeticType, ushort encryptedId)
    {
        return encryptedId + (int)cosmeticType * COSMETIC_ID_BASE;
    }
}
