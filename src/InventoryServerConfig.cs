using Newtonsoft.Json;

/// <summary>
/// One item of the server's inventory catalogue: kind and type name the item, extras holds the
/// kind's own settings as JSON (a cosmetic's rarity, description and set id).
/// </summary>
[System.Serializable]
public struct InventoryServerConfig
{
    [JsonProperty("kind")] public InventoryItemType kind;
    [JsonProperty("type")] public int type;
    [JsonProperty("name")] public string name;

    /// <summary>
    /// Left untyped; its ToString() is the JSON object the server sent.
    /// </summary>
    [JsonProperty("extras")] public object extras;
}
