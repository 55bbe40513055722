/*
 * Read-only wrapper that views one inventory entry as a currency. Its type field is cast to
 * CurrencyType, and its scaled quantity is returned as the value.
 */
using UnityEngine;

public struct CurrencyItem
{
    private InventoryItemData inventoryItemData;
    public InventoryItemData InventoryItemData => inventoryItemData;
    public CurrencyItem(InventoryItemData inventoryItemData)
    {
        this.inventoryItemData = inventoryItemData;
    }

    public CurrencyType CurrencyType => (CurrencyType)inventoryItemData.type;

    public float GetValue()
    {
        return this.InventoryItemData.GetQuantity();
    }
}
