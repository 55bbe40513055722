/*
 * Keeps an in-memory list of box stacks with one entry per box type. Adding merges into the
 * matching stack, and removing reduces it. The list has no SerializeField, so it is not saved into
 * the asset. InventoryDataAsset empties it through ClearData before each inventory reload.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "BoxInventoryDataAsset", menuName = "Data/BoxInventoryDataAsset")]
public class BoxInventoryDataAsset : ScriptableObject
{
    private List<InventoryItemData> _listBoxInventory = new List<InventoryItemData>();
    public List<InventoryItemData> ListBoxInventory => _listBoxInventory;

    public void AddBox(InventoryItemData item)
    {
        for (int i = 0; i < _listBoxInventory.Count; i++)
        {
            InventoryItemData box = _listBoxInventory[i];
            if (box.type == item.type)
            {
                // InventoryItemData is a struct, so the copy is changed and then written back at
                // the same index. Without the write-back, the list would keep the old amount.
                box.ChangeQuantity(item.GetQuantity());
                _listBoxInventory[i] = box;
                return;
            }
        }

        _listBoxInventory.Add(item);
    }

    public void RemoveBox(BoxType boxType, int amount)
    {
        for (int i = 0; i < _listBoxInventory.Count; i++)
        {
            InventoryItemData box = _listBoxInventory[i];
            // A box type with no stored entry is ignored.
            if (box.type == (int)boxType)
            {
                box.ChangeQuantity(-amount);
                _listBoxInventory[i] = box;
                return;
            }
        }
    }

    public void ClearData()
    {
        _listBoxInventory.Clear();
    }
}
