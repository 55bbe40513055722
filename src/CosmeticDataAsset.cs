/*
 * Holds the player's owned cosmetic items, each pairing server inventory data with its cosmetic
 * config. A new item merges by cosmetic id into an existing stack. Otherwise it is added only if
 * the config asset knows that id. Callers read filtered copies of the list and adjust quantities
 * by id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "CosmeticDataAsset", menuName = "Data/CosmeticDataAsset")]
public class CosmeticDataAsset : ScriptableObject
{
    List<CosmeticInventoryItem> listCosmeticInventory = new List<CosmeticInventoryItem>();
    [SerializeField] private CosmeticConfigAsset cosmeticConfigAsset;

    public void AddNewItem(InventoryItemData itemData)
    {
        for (int i = 0; i < listCosmeticInventory.Count; i++)
        {
            var configItem = listCosmeticInventory[i];
            if (configItem.CosmeticId == itemData.type)
            {
                // The quantity is cast to int, so a fractional amount such as 2.7 adds 2; the
                // changed struct copy is then stored back.
                configItem.ChangeQuantity((int)itemData.GetQuantity());
                listCosmeticInventory[i] = configItem;
                return;
            }
        }

        // An item whose type has no cosmetic config is dropped rather than added.
        if (cosmeticConfigAsset.TryGetCosmeticConfig(itemData.type, out var cosmeticConfig) == false)
        {
            return;
        }

        listCosmeticInventory.Add(new CosmeticInventoryItem(itemData, cosmeticConfig));
    }

    public List<CosmeticInventoryItem> QueryCosmeticItemWithFilter(Func<CosmeticInventoryItem, bool> filterFunc)
    {
        // Returns a new list, so callers can change it without touching the inventory; its struct
        // entries are copies too.
        List<CosmeticInventoryItem> result = new List<CosmeticInventoryItem>();
        listCosmeticInventory.ForEach((item) =>
        {
            if (filterFunc(item))
            {
                result.Add(item);
            }
        });

        return result;
    }

    public void ChangeQuantityCosmeticItem(int cosmeticId, int valueChanged)
    {
        for (int i = 0; i < listCosmeticInventory.Count; i++)
        {
            var configItem = listCosmeticInventory[i];
            if (configItem.CosmeticId == cosmeticId)
            {
                configItem.ChangeQuantity(valueChanged);
                listCosmeticInventory[i] = configItem;
                return;
            }
        }
    }

    public void ClearData()
    {
        listCosmeticInventory.Clear();
    }
}
