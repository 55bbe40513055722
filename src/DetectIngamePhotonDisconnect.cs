/*
 * Watches an in-game session for lost connectivity and hands it to
 * NetworkAvailabilityHandler.HandleLostConnection. Start waits for the Quantum session, then
 * subscribes to Photon disconnects. A local session also listens for lost internet. An online
 * session listens for game-state changes and treats not being in a room as an immediate
 * disconnect. Game over stops the disconnect handling and clears the reconnect info, and after
 * that neither destruction nor pausing saves it.
 */
using Quantum;
using Photon.Realtime;
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Loading;

public class DetectIngamePhotonDisconnect : MonoBehaviour
{
    [SerializeField] private DalrevikAnalyticAsset _dalrevikAnalyticAsset;
    [SerializeField] private ReconnectInfo reconnectInfo;

    /// <summary>
    /// Set once the game-over state arrives; it stops OnDestroy and OnApplicationPause from saving
    /// fast-reconnect info for a finished match.
    /// </summary>
    private bool isGameOver = false;

    private async void Start()
    {
        // The subscriptions below need a live session, and Session.IsLocal is read right after
        // this wait.
        await UniTask.WaitUntil(() => QuantumRunner.Default != null && QuantumRunner.Default.Session != null);

        if (MonoSingleton<PhotonManager>.IsAlive)
        {
            MonoSingleton<PhotonManager>.Instance.OnDisconnectedCallback += HandlePhotonDisconnect;
        }

        if (QuantumRunner.Default.Session.IsLocal)
        {
            // The current state is checked as well as subscribed to, because a connection already
            // lost before this point raises no OnLostInternet.
            if (MonoSingleton<NetworkAvailabilityHandler>.IsAlive && MonoSingleton<NetworkAvailabilityHandler>.Instance.NetworkState == NetworkAvailabilityHandler.NetworkStateEnum.DISCONNECTED)
            {
                HandleNetworkOff();
            }
            MonoSingleton<NetworkAvailabilityHandler>.Instance.OnLostInternet += HandleNetworkOff;
        }
        else
        {
            await UniTask.WaitUntil(() => MonoSingleton<GameStateObserver>.IsAlive);
            MonoSingleton<GameStateObserver>.Instance.OnChangeStateCallback += HandleGameChangeState;

            // If the room was already left before the handler was attached, that event has passed,
            // so the disconnect is handled here directly with a generic server cause.
            if (MonoSingleton<PhotonManager>.IsAlive && !MonoSingleton<PhotonManager>.Instance.IsInRoom)
            {
                HandlePhotonDisconnect(DisconnectCause.DisconnectByServerReasonUnknown);
            }
        }
    }

    private void HandleNetworkOff()
    {
        MonoSingleton<NetworkAvailabilityHandler>.Instance.HandleLostConnection(ConnectionLostCause.NetworkOff, "ingame");
    }

    private void HandleGameChangeState(GameState newGameState)
    {
        if(newGameState == GameState.EVENT_GAMEOVER)
        {
            isGameOver = true;
            if (MonoSingleton<PhotonManager>.IsAlive)
            {
                // Unsubscribing here means a Photon disconnect after game over no longer saves
                // reconnect info or opens the lost-connection flow.
                MonoSingleton<PhotonManager>.Instance.OnDisconnectedCallback -= HandlePhotonDisconnect;
            }
            reconnectInfo.Reset();
        }
    }

    private void OnDestroy()
    {
        if (!isGameOver)
        {
            reconnectInfo.SaveFastReconnectInfo();
        }
        // Handlers are removed so the singletons, which can outlive this component, stop calling
        // into a destroyed object.
        if (MonoSingleton<PhotonManager>.IsAlive)
        {
            MonoSingleton<PhotonManager>.Instance.OnDisconnectedCallback -= HandlePhotonDisconnect;
        }

        if (MonoSingleton<GameStateObserver>.IsAlive)
        {
            MonoSingleton<GameStateObserver>.Instance.OnChangeStateCallback -= HandleGameChangeState;
        }

        MonoSingleton<NetworkAvailabilityHandler>.Instance.OnLostInternet -= HandleNetworkOff;
    }

    protected void OnApplicationPause(bool pause)
    {
        CommonLog.Log("OnApplicationPause " + pause.ToString());
        if (pause && !isGameOver)
        {
            reconnectInfo.SaveFastReconnectInfo();
        }
    }

    private void HandlePhotonDisconnect(Photon.Realtime.DisconnectCause cause)
    {
        // Exceptions are logged here rather than propagating back into PhotonManager's callback
        // invocation.
        try
        {
            AdminLog.Log("HandlePhotonDisconnect - " + cause.ToString());
            if (cause == Photon.Realtime.DisconnectCause.DisconnectByClientLogic)
            {
                //for case open pause menu and go to lobby
                return;
            }

            if(QuantumRunner.Default == null || QuantumRunner.Default.Game == null)
            {
                //reconnecting to lobby or already reconnect fail
                return;
            }
            // Saved before the lost-connection handling starts, whose refresh action is
            // LoadingFastReconnect.
            reconnectInfo.SaveFastReconnectInfo();

            MonoSingleton<NetworkAvailabilityHandler>.Instance.HandleLostConnection(ConnectionLostCause.DisconnectPhoton, "InGame", cause.ToString() ?? "", "",
                onRefresh: MonoSingleton<LoadingScene>.Instance.LoadingFastReconnect);
        }
        catch (Exception e)
        {
            CommonLog.LogError("HandlePhotonDisconnect exception " + e.Message + "\n" + e.StackTrace);
        }
    }
}
