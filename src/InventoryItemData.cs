/*
 * Stores a server inventory amount as fixed point: an integer value and a decimal count, so the
 * quantity is value divided by 10 to the power of decimals. CosmeticInventoryItem wraps one of
 * these together with its cosmetic config.
 */
using Newtonsoft.Json;
using UnityEngine;

[System.Serializable]
public struct InventoryItemData
{
    public InventoryItemType kind;
    public int type;

    [JsonProperty("amount")]
    [SerializeField] private long value;

    [JsonProperty("decimals")]
    [SerializeField] private int decimals;

    public InventoryItemData(InventoryItemType kind, int type, long value, int decimals)
    {
        this.kind = kind;
        this.type = type;
        this.value = value;
        this.decimals = decimals;
    }

    public float GetQuantity()
    {
        long amount = value;
        int _decimal = decimals;

        // Example: value 250 with decimals 2 gives 2.5.
        return (float)amount / Mathf.Pow(10, _decimal);
    }

    public void ChangeQuantity(float amount)
    {
        // The change is scaled back to units and truncated. With decimals 2, adding 1.5 adds 150
        // to value, while adding 0.015 adds only 1.
        value += (long)(amount * Mathf.Pow(10, decimals));
    }
}

[System.Serializable]
public struct CosmeticInventoryItem
{
    private InventoryItemData inventoryItemData;
    private CosmeticConfig cosmeticConfig;

    public CosmeticConfig CosmeticConfig => cosmeticConfig;
    public int CosmeticId => cosmeticConfig.unitySideConfig.CosmeticId;

    public CosmeticInventoryItem(InventoryItemData inventoryItemData, CosmeticConfig cosmeticConfig)
    {
        this.inventoryItemData = inventoryItemData;
        this.cosmeticConfig = cosmeticConfig;
    }

    public int GetQuantity()
    {
        return (int)inventoryItemData.GetQuantity();
    }

    public void ChangeQuantity(int value)
    {
        // Changes only this struct's copy; a holder in a list must store the struct back, as
        // CosmeticDataAsset does.
        inventoryItemData.ChangeQuantity(value);
    }
}
