using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The evolve prices the server sends, one entry per skin rarity.
/// </summary>
[Serializable]
public struct EvolveMinionConfig
{
    [JsonProperty("listConfig")] public List<EvolveMinionRarityConfig> listConfig;
}
