/*
 * Loads remote configuration from the server and exposes pause timings, feature flags and the home
 * scene choice. The serialized default config is put into dataModel before the request, so the
 * getters return defaults while the request is pending. An error with code -1 takes the failure
 * path; any other error is logged and the defaults are reported as a successful load.
 */
using Core.Asset;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Quarito.ThetaRemoteAPI;

[CreateAssetMenu(fileName = "RemoteDataAsset", menuName = "Data/RemoteDataAsset")]
public class RemoteDataAsset : ServerData<RemoteDataResponse>
{
    [SerializeField] private RemoteDataResponse _defaultRemoteConfig;

    public override void ProccessWhenOutOfRetry()
    {
    }

    protected override void CallServerToLoadData()
    {
        dataModel = _defaultRemoteConfig;
        ThetaRemoteAPI.GetRemoteConfig(
            (result) =>
            {
                OnLoadServerDataSuccess(result);
            },
            (error) =>
            {
                // Only code -1 reaches OnLoadServerDataFail and its retry handling; other codes
                // fall back to the defaults.
                if (error.Code == -1)
                {
                    OnLoadServerDataFail((WSErrorCode)error.Code);
                }
                else
                {
                    CommonLog.LogError($"{nameof(RemoteDataAsset)} " + $"CallServerToLoadData is error: {(WSErrorCode)error.Code}");
                    OnLoadServerDataSuccess(_defaultRemoteConfig);
                }
            });
    }

    #region GETTER
    public int MaxTimeBattle => dataModel.pauseApp.maxTimeBattle;
    public int MaxTimePauseLoadingGame => dataModel.pauseApp.maxTimePauseLoadingGame;
    public int MaxTimePauseHome => dataModel.pauseApp.maxTimePauseHome;
    public int MaxTimePauseWhenServicePause => dataModel.pauseApp.maxTimePauseService;

    public bool IsLoadHomeWithoutLobby => dataModel.isLoadHomeWithoutLobby;

    public bool IsDownloadAssetSoon => dataModel.isDownloadAssetSoon;
    public bool IsKeepConnectWS => dataModel.isKeepConnectWS;

    public bool IsForceReloadWhenLoadingEx => dataModel.isForceReloadWhenLoadingEx;

    /// <summary>
    /// When IsLoadHomeWithoutLobby is true, the home scene without the lobby is chosen; otherwise
    /// the standard home scene is used.
    /// </summary>
    public string HomeSceneNameBaseOnRemote => IsLoadHomeWithoutLobby ? Constant.SCENE_HOME_WITHOUT_LOBBY : Constant.SCENE_HOME;
    #endregion

}
