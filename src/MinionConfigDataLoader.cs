/*
 * Loads minion configuration from the server and merges it into the skin config asset. Each server
 * skin found locally gets rarities, names, type and uniform id applied. The base class is then
 * told whether the load succeeded or failed.
 */
using UnityEngine;
using GameFeatures.Common;

using Quarito.ThetaDataAPI;
[CreateAssetMenu(fileName = "MinionConfigDataLoader", menuName = "Data/MinionConfigDataLoader")]
public class MinionConfigDataLoader : ServerData<MinionServerConfigResponse>
{
    [SerializeField]
    private SkinConfig skinConfigAsset;

    public override void ProccessWhenOutOfRetry()
    {
    }

    protected override void CallServerToLoadData()
    {
        ThetaDataAPI.GetMinionConfig((res) =>
        {
            res.minionServerDataConfig.ForEach(minionConfig =>
            {
                minionConfig.skinConfigs.ForEach(skinConfig =>
                {
                    var localSkinData = skinConfigAsset.GetSkinInfo(skinConfig.skinId);
                    // Skins that read as empty locally are skipped.
                    if (localSkinData.IsEmpty()) return;
                    // maxLevel comes from the asset's MaxMinionLevel, not from the server
                    // response.
                    localSkinData.ApplyServerConfig(minionConfig.heroRarity, skinConfig.skinRarity, minionConfig.heroTypeId, skinConfig.skinName, minionConfig.heroName, skinConfig.uniformId, skinConfigAsset.MaxMinionLevel);
                    // SkinInfo is a struct, so the modified copy must be written back or the
                    // change is lost.
                    skinConfigAsset.SetSkinInfo(skinConfig.skinId, localSkinData);
                });
            });

            CommonLog.Log("CallServerToLoadData Done");
            OnLoadServerDataSuccess(res);
        }, (error) =>
        {
            OnLoadServerDataFail((WSErrorCode)error.Code);
        });
    }
}
