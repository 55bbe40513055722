/*
 * Turns the player's box inventory into one reward entry per box unit when this component starts.
 * If there is at least one entry, it pushes the reward screen into the "OpenBox_Container"
 * container, waits for that screen to be created and hands it the list. GetListBoxSystemReward
 * does the expansion, and Start does the screen work.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Shared;
using Quarito.ThetaDataAPI;

public class AutoOpenBoxHomeMenu : MonoBehaviour
{
	[SerializeField]
	private BoxInventoryDataAsset _boxInventoryDataAsset;

	private async void Start()
	{
		try
		{
			var listBoxToOpen = GetListBoxSystemReward(_boxInventoryDataAsset.ListBoxInventory);

			if (listBoxToOpen.Count == 0)
			{
				return;
			}

			ScreenContainer container = ScreenContainer.Find("OpenBox_Container");
			var windowOption = new WindowOption("OpenRewardScreen", false);
			container.Push(windowOption);
			// The wait is given no cancellation token; a cancellation still thrown ends Start
			// quietly through the catch below.
			var screen = await windowOption.WindowCreated.WaitAsync(default(System.Threading.CancellationToken)) as OpenRewardScreen;
			screen.SetUp(listBoxToOpen);
		}
		catch (System.OperationCanceledException)
		{
			return;
		}
	}

	private List<SystemRewardData> GetListBoxSystemReward(List<InventoryItemData> listDataBox)
	{
		var listSystemBoxReward = new List<SystemRewardData>();

		foreach (var item in listDataBox)
		{
			var boxQuantity = item.GetQuantity();

			// An item with quantity 3 adds three entries, each with the same JSON of that item; a
			// quantity of 0 or less adds none.
			for (var i = 0; i < (int)boxQuantity; i++)
			{
				listSystemBoxReward.Add(new SystemRewardData()
				{
					kind = InventoryItemType.BOX,
					data = JsonConvert.SerializeObject(item)
				});
			}
		}

		return listSystemBoxReward;
	}
}
