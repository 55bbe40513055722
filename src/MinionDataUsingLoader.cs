/*
 * Loads the player's selected minion from the server and checks it against local minion data
 * before reporting the load as done. The fetched selection, or a default instance if the fetch
 * fails, goes to CheckAndSetSelectedMinion. That method waits until the player and minion data
 * assets have finished loading, and falls back to the default minion when the selection is empty
 * or not found locally. The chosen minion is then stored in PlayerDataAsset. Both outcomes of the
 * fetch end in OnLoadServerDataSuccess with the chosen minion.
 */
using System.Threading;
using Core.Asset;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using UnityEngine;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "MinionDataUsingLoader", menuName = "Configs/MinionDataUsingLoader")]
public class MinionDataUsingLoader : ServerData<MinionDataModel>
{
    [SerializeField] private PlayerDataAsset mainPLayerDataAsset;
    [SerializeField] private MinionDataAsset minionDataAsset;

    #region PUBLIC

    public override void ProccessWhenOutOfRetry()
    {
    }

    #endregion

    #region PROTECTED

    protected override void CallServerToLoadData()
    {
        ThetaDataAPI.GetSelectedMinion(
            (selectedMinion) =>
            {
                CheckAndSetSelectedMinion(selectedMinion);
            },
            
            (error) =>
            {
                // After a failed fetch, a default-constructed model runs through the same checks,
                // so the load still completes with a usable minion.
                CheckAndSetSelectedMinion(DataCreatorUtils.CreateDefaultInstance<MinionDataModel>());
                // Casting to WSErrorCode makes the log show the enum name when the code is
                // defined.
                CommonLog.LogError($"{nameof(MinionDataUsingLoader)} " + $"CallServerToLoadData is error: {(WSErrorCode)error.Code}");
            });
    }

    #endregion

    #region PRIVATE

    private async void CheckAndSetSelectedMinion(MinionDataModel selectedMinion)
    {
        // The lookups below need both assets to be loaded, so this waits with no timeout or
        // cancellation until both report done.
        await UniTask.WaitUntil(() => mainPLayerDataAsset.IsDoneLoadData() && minionDataAsset.IsDoneLoadData(), cancellationToken: CancellationToken.None);
        
        if (selectedMinion.IsEmpty())
        {
            selectedMinion = minionDataAsset.GetDefaultMinion();    
        }

        // The id is resolved against the loaded minion data. An empty result means the selection
        // is not valid locally.
        var minionData = minionDataAsset.GetMinionDataById(selectedMinion.Id);
        if (minionData.IsEmpty()) //if NFT is not using minion is not valid -> get default minion
        {
            minionData = minionDataAsset.GetDefaultMinion();
            // The fallback is sent to the server. On success, CallServerSetMinionUsing already
            // calls SetMinionUsing before this callback runs.
            mainPLayerDataAsset.CallServerSetMinionUsing(minionData, () =>
                {
                    // Success is reported when the server accepts the change; on error the default
                    // minion is used locally and success is still reported.
                    base.OnLoadServerDataSuccess(minionData);
                },
                (error) =>
                {
                    CommonLog.LogError($"{nameof(MinionDataUsingLoader)} " + "CallServerSetMinionUsing is error");
                    mainPLayerDataAsset.SetMinionUsing(minionData);
                    base.OnLoadServerDataSuccess(minionData);
                });
        }
        else
        {
            // A valid selection is applied locally only, with no server call.
            mainPLayerDataAsset.SetMinionUsing(minionData);
            base.OnLoadServerDataSuccess(minionData);
        }
    }
    #endregion
}
