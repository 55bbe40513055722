/// <summary>
/// Maps cosmetic enum values to lowercase string keys through the GetAddInType extension method.
/// Five enum cases get a key, and every other value gets an empty string. The voice and spray
/// strings are never returned by this method.
/// </summary>
public static class AddInType
{
    // khi có config serverside mới, enum này hành sự, không cũ kỹ như trước kia
    public static string AddInGlow = "glow"; 
    public static string AddInVoice = "voice"; 
    public static string AddInDance = "dance"; 
    public static string AddInFootprint = "footprint"; 
    public static string AddInSpray = "spray"; 
    public static string AddInBackBling = "backBling"; 
    public static string AddInFlyCraft = "flyCraft"; 
    public static string GetAddInType(this CosmeticAddInType cosmeticType)
    {
        switch (cosmeticType)
        {
            case CosmeticAddInType.BackBlingCosmetic:
                return AddInBackBling;
            case CosmeticAddInType.FlyCosmetic:
                return AddInFlyCraft;
            case CosmeticAddInType.DanceCosmetic:
                return AddInDance;
            case CosmeticAddInType.FootprintCometic:
                return AddInFootprint;
            case CosmeticAddInType.GlowCosmetic:
                return AddInGlow;
        }
        // Any enum value without a case above ends here, so callers must treat an empty string as
        // "no key".
        return string.Empty;
    }
}
