/*
 * Loads the user's owned profile cosmetic items from the server and groups them by category in the
 * data model. The callback first waits for the linked config asset to finish loading. It then
 * resolves each item's type ID there and drops items with no matching config. A null result counts
 * as a failure. An API error is logged and reported with its code.
 */
using Cysharp.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "CosmeticProfileUserDataAsset", menuName = "Data/CosmeticProfileUserDataAsset")]
public class CosmeticProfileUserDataAsset : ServerData<CosmeticProfileUserDataModel>
{
    [Header("Configs")]
    [UnityEngine.Space(16)]
    [SerializeField]
    private CosmeticProfileConfigAsset _cosmeticProfileConfigAsset;
    public override void ProccessWhenOutOfRetry()
    {

    }

    protected override void CallServerToLoadData()
    {
        ThetaDataAPI.GetUserCosmeticProfileItems(async (List<Quarito.ThetaDataAPI.CosmeticProfileItem> result)
        =>
        {
            if (result == null)
            {
                OnLoadServerDataFail(WSErrorCode.ApiResultInvalid);
                return;
            }

            Dictionary<CosmeticProfileType, List<CosmeticProfileItem>> dicItems = new();
            // GetItemConfig returns null until the config asset has built its dictionary, so
            // without this wait every item would be skipped.
            await UniTask.WaitUntil(_cosmeticProfileConfigAsset.IsDoneLoadData);
            foreach (var item in result)
            {
                CosmeticProfileItem itemTmp = item;
                CosmeticProfileItemResource cfgItem = _cosmeticProfileConfigAsset.GetItemConfig(itemTmp.cosmeticProfileInfo.typeId);
                if (cfgItem == null) continue;
                List<CosmeticProfileItem> value;
                // For example, two items of one category and one of another give two lists,
                // holding 2 and 1 items.
                if (!dicItems.TryGetValue(cfgItem.CosmeticProfileType, out value))
                {
                    value = new List<CosmeticProfileItem>() { itemTmp };
                    dicItems[cfgItem.CosmeticProfileType] = value;
                }
                else
                {
                    value.Add(itemTmp);
                }
            }
            // The grouped map is stored before success is reported, so listeners see the new data.
            dataModel.SetListCosmeticProfileItems(dicItems);

            OnLoadServerDataSuccess(this.dataModel);
        }
        ,
        (QuaritoResponseError error) =>
        {
            CommonLog.LogError("CosmeticProfileUserDataAsset CallServerToLoadData is error: " + ((WSErrorCode)error.Code));
            OnLoadServerDataFail((WSErrorCode)error.Code);
        });
    }
}
