/*
 * Hero lifecycle states with explicit numbers that don't follow declaration order: HS_RENTED is 4
 * although it is listed after HS_ON_MARKET at 10.
 */
namespace GameFeatures.Common.MinionData
{
    [System.Serializable]
    public enum HeroStatus
    {
        HS_DEFAULT = 0,
        HS_NOT_MINT = 1,
        HS_MINTING = 2,
        HS_AVAILABLE = 3,
        HS_ON_MARKET = 10,
        HS_PUT_FOR_RENT = 11,
        HS_RENTED = 4,
        HS_IN_TRANSACTION_PROCESS = 20,
        HS_LOCK = 99,
    }
}
