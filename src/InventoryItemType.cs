/// <summary>
/// The kind of an inventory item or reward, as the server numbers it (the JSON "kind").
/// </summary>
public enum InventoryItemType
{
    DEFAULT = -1,
    MINION_ITEM = 0,
    CURRENCY = 1,
    COSMETIC_PROFILE = 2,
    COSMETIC_ADD_IN = 3,
    BOX = 4
}
