using System;
using Quarito.WebSocket;
using UnityEngine;

/// <summary>
/// Tracks whether the game is connected. A lost connection marks it disconnected, is logged, and
/// shows the lost-connection dialog once; its button reconnects, by default through a data reload.
/// </summary>
public class NetworkAvailabilityHandler : MonoSingleton<NetworkAvailabilityHandler>
{
    public enum NetworkStateEnum
    {
        CONNECTED,
        DISCONNECTED
    }

    [SerializeField] private GameEventVoidSO _syncDataEventSO;
    [SerializeField] private DalrevikAnalyticAsset _analyticAsset;

    public NetworkStateEnum NetworkState { get; private set; } = NetworkStateEnum.CONNECTED;

    /// <summary>
    /// Raised when the device loses the internet; a listener may handle it in its own way first.
    /// </summary>
    public event Action OnLostInternet;

    private void Update()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable || NetworkState == NetworkStateEnum.DISCONNECTED)
        {
            return;
        }

        OnLostInternet?.Invoke();
        HandleLostConnection(ConnectionLostCause.NetworkOff, "NetworkAvailabilityHandler");
    }

    /// <summary>
    /// Only the first loss while connected shows the dialog; onRefresh replaces the data reload.
    /// </summary>
    public void HandleLostConnection(ConnectionLostCause cause, string screen, string description = "", string errorDetail = "",
        Action onRefresh = null)
    {
        if (NetworkState == NetworkStateEnum.DISCONNECTED)
        {
            return;
        }

        ChangeStatusDisconnected();
        CommonLog.LogError($"Lost connection: {cause} at {screen} {description}");
        _analyticAsset.LogConnectionLost(cause.ToString(), screen, description, errorDetail);
        UIUtils.ShowPopupDialogLostConnection(() =>
        {
            if (onRefresh != null)
            {
                onRefresh();
                return;
            }
            Reload();
        });
    }

    /// <summary>
    /// Drops the connections and reloads the game's data, without the dialog.
    /// </summary>
    public void ForceDisconnect()
    {
        ChangeStatusDisconnected();
        Reload();
    }

    public void ChangeStatusDisconnected()
    {
        NetworkState = NetworkStateEnum.DISCONNECTED;
    }

    /// <summary>
    /// Called when a reconnection starts, so a new loss is handled again.
    /// </summary>
    public void RefreshState()
    {
        NetworkState = NetworkStateEnum.CONNECTED;
    }

    public void AdminTestConnectionLost()
    {
        HandleLostConnection(ConnectionLostCause.NetworkOff, "Admin", "Admin test");
    }

    private void Reload()
    {
        if (MonoSingleton<WebSocketInitializer>.IsAlive)
        {
            MonoSingleton<WebSocketInitializer>.Instance.Disconnect();
        }
        _syncDataEventSO.Raise();
    }
}
