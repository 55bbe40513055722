using System.Collections.Generic;

/// <summary>
/// The Unity-side configs of the cosmetics, one config asset per cosmetic id.
/// </summary>
[System.Serializable]
public class CosmeticUnityConfigs
{
    public List<CosmeticConfigBase> configs = new List<CosmeticConfigBase>();
}
