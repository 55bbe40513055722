/*
 * Tracks how long the app stays in the background and, on resume, decides whether the player's
 * session should be dropped. On pause it stores a timestamp in seconds, notes whether a service
 * state holds the player, raises the pause event and arms a flag. On resume it measures the
 * elapsed seconds and compares them with a remote limit chosen by player status. Going past a
 * limit forces a network disconnect and logs a connection-lost event. An in-game resume that finds
 * an online match no longer connected moves straight to a fast reconnect.
 */
using UnityEngine;

public class HandleApplicationPause : MonoBehaviour
{
    [SerializeField] private RarelyUsedDataAsset applicationPauseData;
    [SerializeField] private GameEventVoidSO pauseGameEvent;
    [SerializeField] private DalrevikAnalyticAsset _dalrevikAnalyticAsset;
    [SerializeField] private RemoteDataAsset _remoteDataAsset;
    
    /// <summary>
    /// Captured at pause time, not at resume, so the limit used later depends on where the player
    /// was when the app left the foreground.
    /// </summary>
    private bool _isServicePause = false;
    /// <summary>
    /// Set only by HandleOnPause and cleared at the start of each counted resume.
    /// </summary>
    private bool _isPausing = false;
        
    protected void OnApplicationPause(bool pause)
    {
        CommonLog.Log("OnApplicationPause " + pause);
        if (pause)
        {
            HandleOnPause();
        }
        else
        {
            HandleUnpause();
        }
    }

    void HandleOnPause()
    {
        applicationPauseData.SetTimePauseGame(Quarito.Utils.GetTimestampSecond());
        PlayerStatus playerStatus = PlayerDataAsset.MainPlayerStatus;
        // A pause away from home, while a service (party, search, loading, match) holds the player,
        // is a service pause.
        _isServicePause = playerStatus != PlayerStatus.Offline && playerStatus != PlayerStatus.Online;
        pauseGameEvent.Raise();
        _isPausing = true;
    }
    
    void HandleUnpause()
    {
        // A resume with no recorded pause has no start time to measure from, so it does nothing.
        if (!_isPausing)
        {
            return;
        }
        _isPausing = false;
        // Elapsed whole seconds; for example, a stored 1000 and a current 1130 give 130.
        int currentPauseTime = Quarito.Utils.GetTimestampSecond() - applicationPauseData.timePauseGame;
        // valid pause time is within the max time pause when service pause
        if (_isServicePause && currentPauseTime > _remoteDataAsset.MaxTimePauseWhenServicePause)
        {
            MonoSingleton<NetworkAvailabilityHandler>.Instance.ForceDisconnect();
            _dalrevikAnalyticAsset.LogConnectionLost(ConnectionLostCause.ApplicationPause.ToString(), "", "MAX_TIME_PAUSE_WHEN_SERVICE_PAUSE", "", false);
            return;
        }
        PlayerStatus playerStatus = PlayerDataAsset.MainPlayerStatus;
        switch (playerStatus)
        {
            case PlayerStatus.Offline:
            case PlayerStatus.Online:
                // The !_isServicePause check means a pause that began in a service but ends at
                // home is judged only by the service limit above, never by the home limit.
                if (!_isServicePause && currentPauseTime > _remoteDataAsset.MaxTimePauseHome)
                {
                    MonoSingleton<NetworkAvailabilityHandler>.Instance.ForceDisconnect();
                    _dalrevikAnalyticAsset.LogConnectionLost(ConnectionLostCause.ApplicationPause.ToString(), "Home", "MAX_TIME_PAUSE_HOME", "", false);
                }
                break;
            case PlayerStatus.PreInGame:
                if (currentPauseTime > _remoteDataAsset.MaxTimePauseLoadingGame)
                {
                    MonoSingleton<NetworkAvailabilityHandler>.Instance.ForceDisconnect();
                    _dalrevikAnalyticAsset.LogConnectionLost(ConnectionLostCause.ApplicationPause.ToString(), "LoadingGame", "MAX_TIME_PAUSE_LOADING", "", false);
                }
                break;
            case PlayerStatus.InGame:
                // Offline play, or a connection that survived the pause, needs no recovery, so
                // both cases return before any state change.
                if (MonoSingleton<PhotonManager>.Instance.IsOfflineMode)
                {
                    return;
                }

                if (MonoSingleton<PhotonManager>.Instance.IsConnectedAndReady)
                {
                    return;
                }
                
                // Skips when the handler already reports DISCONNECTED, so resuming while
                // disconnected doesn't start another fast reconnect.
                if (MonoSingleton<NetworkAvailabilityHandler>.Instance.NetworkState != NetworkAvailabilityHandler.NetworkStateEnum.DISCONNECTED)
                {
                    MonoSingleton<NetworkAvailabilityHandler>.Instance.ChangeStatusDisconnected();
                    MonoSingleton<LoadingScene>.Instance.LoadingFastReconnect();

                }
                
                break;
            case PlayerStatus.InParty:
                break;
            case PlayerStatus.FindMatch:
                break;
            default:
                break;
        }
    }
}
