/*
 * Loads the player's inventory from the server and routes each entry by kind into the cosmetic,
 * currency and box data assets. The response is handled only after the inventory config asset has
 * finished loading, because cosmetic items are built from configs and dropped without one. Boxes
 * are cleared when the request starts and cosmetics when the response arrives. Currency assets are
 * overwritten per type rather than cleared. The class also looks up a currency asset by type.
 */
using System.Collections.Generic;
using Quarito.ThetaDataAPI;
using Cysharp.Threading.Tasks;
using UnityEngine;

[CreateAssetMenu(fileName = "InventoryDataAsset", menuName = "Data/InventoryDataAsset")]
public class InventoryDataAsset : ServerData<InventoryServerData>
{
    [SerializeField] private CosmeticDataAsset cosmeticDataAsset;
    [SerializeField] private List<CurrencyItemDataAsset> listCurrencyDataAsset;
    [SerializeField] private InventoryConfigAsset inventoryConfigAsset;
    [SerializeField] private BoxInventoryDataAsset _boxDataAsset;

    public override void ProccessWhenOutOfRetry()
    {

    }

    protected override void CallServerToLoadData()
    {
        _boxDataAsset.ClearData();
        ThetaDataAPI.GetInventoryData(async (res) =>
        {
            // Polls until the config load reports done. Without this wait, AddNewItem would find
            // no cosmetic config and drop the items.
            await UniTask.WaitUntil(() => { return inventoryConfigAsset.IsDoneLoadData(); });

            CommonLog.Log("InventoryDataAsset load data success");
            cosmeticDataAsset.ClearData();
            foreach (var inventoryItem in res.inventories)
            {
                var itemData = inventoryItem.Value;
                switch (itemData.kind)
                {
                    case InventoryItemType.COSMETIC_ADD_IN:
                        cosmeticDataAsset.AddNewItem(itemData);
                        break;
                    case InventoryItemType.CURRENCY:
                        // Currency entries with no matching asset in the list are ignored.
                        var currencyDataAsset = listCurrencyDataAsset.Find(dataAsset => (int)dataAsset.CurrencyType == itemData.type);
                        if (currencyDataAsset != null)
                        {
                            currencyDataAsset.ApplyDataFromServer(itemData);
                        }

                        break;
                    case InventoryItemType.BOX:
                        // Duplicate box types merge into one stack by adding their amounts.
                        _boxDataAsset.AddBox(itemData);
                        break;
                }
            }

            // Success is reported only after every entry has been routed.
            OnLoadServerDataSuccess(res);
        }, (error) =>
        {
            CommonLog.LogError("InventoryDataAsset load data fail " + error.Code + "_" + error.Message);
            OnLoadServerDataFail((WSErrorCode)error.Code);
        });
    }

    public CurrencyItemDataAsset GetCurrencyItemDataAsset(CurrencyType currencyType)
    {
        // Linear search that returns the first asset of that type, or null if there is none.
        for (int i = 0; i < listCurrencyDataAsset.Count; i++)
        {
            if (listCurrencyDataAsset[i].CurrencyType == currencyType)
            {
                return listCurrencyDataAsset[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Fake test add inventory from front
    /// </summary>
    private Dictionary<string, InventoryItemData> FakeAddInventory(Dictionary<string, InventoryItemData> inventoryItemData)
    {
        // Copies the input, so the caller's dictionary is unchanged; Add throws if either key
        // already exists. Each added entry has value 5 with decimals 0, a quantity of 5.
        var result = new Dictionary<string, InventoryItemData>(inventoryItemData);
        result.Add("backbling 2", new InventoryItemData(InventoryItemType.COSMETIC_ADD_IN, 15000002, (long)5, 0));
        result.Add("backbling 3", new InventoryItemData(InventoryItemType.COSMETIC_ADD_IN, 15000003, (long)5, 0));

        return result;
    }
}

/// <summary>
/// Using for mapping data from server
/// </summary>
[System.Serializable]
public struct InventoryServerData : ICustomDefaultable<InventoryServerData>
{
    public string id;
    public string createdAt;
    public string updatedAt;
    public Dictionary<string, InventoryItemData> inventories;

    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(id);
    }

    public InventoryServerData SetDefault()
    {
        id = string.Empty;
        createdAt = string.Empty;
        updatedAt = string.Empty;
        inventories = new Dictionary<string, InventoryItemData>();
        return this;
    }
}
