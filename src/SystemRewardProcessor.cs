/*
 * Applies a list of server rewards to the local data assets. Each entry's data is turned back into
 * JSON text and deserialized into the model its kind calls for, then handed to the matching asset:
 * minions, currency, cosmetics or boxes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "SystemRewardProcessor", menuName = "Configs/SystemReward/SystemRewardProcessor")]
public class SystemRewardProcessor : ScriptableObject
{
	[SerializeField] private GameFeatures.Common.MinionData.MinionDataAsset _minionDataAsset;
	[SerializeField] private InventoryDataAsset          _inventoryDataAsset;
	[SerializeField] private CosmeticDataAsset           _cosmeticDataAsset;
	[SerializeField] private BoxInventoryDataAsset       _boxDataAsset;
	
	/// <summary>
	/// Entries are applied in list order, and a kind with no case here is skipped with no error; an
	/// empty list changes nothing.
	/// </summary>
	public void HandleReceiveRewardList(List<SystemRewardData> receiveItems)
	{
		foreach (SystemRewardData receiveItem in receiveItems)
		{
			switch (receiveItem.kind)
			{
				case InventoryItemType.MINION_ITEM:
				{
					var modelDataModel = JsonConvert.DeserializeObject<GameFeatures.Common.MinionData.MinionDataModel>(receiveItem.data.ToString());
					_minionDataAsset.AddMinion(modelDataModel);
					break;
				}
				case InventoryItemType.CURRENCY:
				{
					InventoryItemData currencyData = JsonConvert.DeserializeObject<InventoryItemData>(receiveItem.data.ToString());
					
					// The numeric type is cast to CurrencyType to select the currency asset, and
					// the quantity is applied as a change to its current value, not set as the new
					// value.
					_inventoryDataAsset
						.GetCurrencyItemDataAsset((CurrencyType)currencyData.type)
						.TryChangeValue(currencyData.GetQuantity());
					break;
				}
				case InventoryItemType.COSMETIC_ADD_IN:
				{
					InventoryItemData cosmeticData = JsonConvert.DeserializeObject<InventoryItemData>(receiveItem.data.ToString());
					_cosmeticDataAsset.AddNewItem(cosmeticData);
					break;
				}
				case InventoryItemType.BOX:
				{
					InventoryItemData boxData = JsonConvert.DeserializeObject<InventoryItemData>(receiveItem.data.ToString());
					_boxDataAsset.AddBox(boxData);
					break;
				}
			}
		}
	}
}
