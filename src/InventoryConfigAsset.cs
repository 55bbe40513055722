/*
 * Loads the inventory configuration from the server through the cached-data base class and hands
 * cosmetic add-in entries to the cosmetic config asset. A response with a config list replaces the
 * cached model and saves it locally; otherwise the cached model is processed as it stands.
 * InventoryDataAsset waits for this load to finish before building cosmetic items, since those
 * need the configs.
 */
using System.Collections.Generic;
using Quarito.ThetaDataAPI;
using UnityEngine;
using Newtonsoft.Json;

[CreateAssetMenu(fileName = "InventoryConfigAsset", menuName = "Data/InventoryConfigAsset")]
public class InventoryConfigAsset : CachedServerData<InventoryVersionConfig>
{
    [SerializeField] private CosmeticConfigAsset cosmeticConfigAsset;

    public override void ProccessWhenOutOfRetry()
    {

    }

    protected override void CallServerToLoadData()
    {
        ThetaDataAPI.GetInventoryConfig((res) =>
        {
            if (res.listConfig != null)
            {
                dataModel = res;
                SaveDataLocal();
            }

            // Runs on the inherited dataModel, so a response without a list still applies the
            // previously cached configs.
            ProcessInventoryConfig(dataModel.listConfig);

            OnLoadServerDataSuccess();
        }, (error) =>
        {
            CommonLog.LogError("InventoryConfigAsset Fail " + error.Code + "_" + error.Message);
            OnLoadServerDataFail((WSErrorCode)error.Code);
        });
    }

    private void ProcessInventoryConfig(List<InventoryServerConfig> listConfig)
    {
        if (listConfig == null)
        {
            CommonLog.LogError("ProcessInventoryConfig with null");
            return;
        }

        listConfig.ForEach((config) =>
        {
            // Only add-in cosmetics need config here; currency, box and profile cosmetic entries
            // are skipped, as are any other kinds.
            switch (config.kind)
            {
                case InventoryItemType.CURRENCY:
                case InventoryItemType.BOX:
                case InventoryItemType.COSMETIC_PROFILE:
                    break;
                case InventoryItemType.COSMETIC_ADD_IN:
                    cosmeticConfigAsset.ApplyConfigFromServer(config);
                    break;
            }
        });
    }
}

[System.Serializable]
public struct InventoryVersionConfig : ICustomDefaultable<InventoryVersionConfig>
{
    [JsonProperty("version")] public string version;
    [JsonProperty("inventories")] public List<InventoryServerConfig> listConfig;

    public bool IsEmpty()
    {
        // A model with no version string counts as empty.
        return string.IsNullOrEmpty(version);
    }

    public InventoryVersionConfig SetDefault()
    {
        version = string.Empty;
        listConfig = null;
        return this;
    }
}
