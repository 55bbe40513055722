/*
 * Fetches profile cosmetic config from the server through ThetaDataAPI, sending the cached
 * version, and joins it with the serialized item resources. A non-empty result replaces the cached
 * model and is saved locally. In either case every serialized item gets its server-side info from
 * the current model and is indexed by type ID. Lookups use that dictionary, or a linear scan of
 * the array by category.
 */
using Cysharp.Threading.Tasks;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "CosmeticProfileConfigAsset", menuName = "Data/CosmeticProfileConfigAsset")]
public class CosmeticProfileConfigAsset : CachedServerData<CosmeticProfileConfig>
{
    // cosmeticArr has key is cosmeticId
    // from 0 -> maximumEquipSlot
    [SerializeField]
    private CosmeticProfileItemResource[] _cosmeticProfileResourcesArr;
    
    private Dictionary<int, CosmeticProfileItemResource> _cosmeticProfileResourcesDic;

    public override void ProccessWhenOutOfRetry()
    {

    }

    protected override void CallServerToLoadData()
    {
        ThetaDataAPI.GetCosmeticProfileConfig(new GetCosmeticProfileConfigRequestModel()
        {
            v = dataModel.version,
        },
        (CosmeticProfileConfig result) =>
        {
            // An empty result keeps the previously cached model, which still supplies the item
            // info below.
            if (!result.IsEmpty())
            {
                this.dataModel = result;
                CommonLog.Log(dataModel.version.ToString() + "__" + result.version.ToString());
                SaveDataLocal();
            }
            // The dictionary is reused across loads; Clear drops entries from the previous load.
            if(_cosmeticProfileResourcesDic == null) _cosmeticProfileResourcesDic = new Dictionary<int, CosmeticProfileItemResource>(_cosmeticProfileResourcesArr.Length);
            else _cosmeticProfileResourcesDic.Clear();
            foreach (var item in _cosmeticProfileResourcesArr)
            {
                item.SetServerSideInfo(dataModel.GetServerSideInfo(item.CosmeticProfileTypeId));
                // If two items share a type ID, the later one replaces the earlier in the
                // dictionary.
                _cosmeticProfileResourcesDic[item.CosmeticProfileTypeId] = item;
            }
            OnLoadServerDataSuccess();
        },
        (QuaritoResponseError error) =>
        {
            CommonLog.LogError("CosmeticProfileConfigAsset CallServerToLoadData is error: " + ((WSErrorCode)error.Code));
            OnLoadServerDataFail((WSErrorCode)error.Code);
        });
    }

    public CosmeticProfileItemResource GetItemConfig(int itemTypeId)
    {
        try
        {
            // A missing key, or a dictionary not yet built before the first successful load,
            // throws here and is caught, returning null.
            return _cosmeticProfileResourcesDic[itemTypeId];
        }
        catch
        {
            return null;
        }
    }

    public int GetAnyTypeId(CosmeticProfileType itemType)
    {
        try
        {
            for (int i = 0; i < _cosmeticProfileResourcesArr.Length; i++)
            {
                // The first item of that category wins. 0 is returned both when none match and on
                // any exception, so it cannot be told apart from a real ID of 0.
                if (_cosmeticProfileResourcesArr[i].CosmeticProfileType == itemType) return _cosmeticProfileResourcesArr[i].CosmeticProfileTypeId;
            }
            CommonLog.LogError("GenerateDefaultAvatar cannot find any config in cosmeticArr for " + itemType.ToString());
            return 0;
        }
        catch
        {
            return 0;
        }
    }
}
