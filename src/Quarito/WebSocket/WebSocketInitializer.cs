/*
 * Connects the game's WebSocket, logs in on it, and reconnects or reports the loss when it drops.
 * DoConnectToServer dials through WebSocketAPI with this object as the connection handler. When
 * the game namespace connects, OnNamespaceConnected starts LoginWebSocket, which asks the server
 * for "Login" and on success marks the connection live and raises OnDoneMakeConnection. Error and
 * close callbacks both go to HandleDisconnectWS, which clears state and then, depending on who
 * closed and the player's status, retries or hands off to NetworkAvailabilityHandler.
 * _isConnecting and _isConnected together keep one attempt in flight at a time.
 */
using System;
using Cysharp.Threading.Tasks;
using NeffosCSharp.ConnectionHandles;
using MidaTra.Runtime.Features.HomeMenu;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Shared.Layers;
using UnityScreenNavigator.Runtime.Core.Shared.Views;

namespace Quarito.WebSocket
{
    public class WebSocketInitializer : MonoSingleton<WebSocketInitializer>, IConnectionHandler
    {
        public Action OnDoneMakeConnection;
        public Action OnLostConnection;
        public Action OnReconnecting;
        
        [SerializeField] private AccessTokenDataAsset accessTokenDataAsset;
        [SerializeField] private PlayerDataAsset mainPlayerDataAsset;

        [Header("Config")] [SerializeField] private float pingInterval = 20;

        private const string WaitingRoomName = "Party-499";
        private const string LoginEvent = "Login";
        private const string PingEvent = "Ping";
        private const string DisconnectEvent = "OnDisconnect";
        private const string SameAccountMessage = "Same account";

        public bool IsConnected => _isConnected;

        public bool IsConnecting => _isConnecting;
        /// <summary>
        /// Matches the namespace name that WebSocketAPI connects, "Game".
        /// </summary>
        public string Key => "Game";

        private bool _isConnected;
        private bool _isConnecting;
        /// <summary>
        /// Set by Disconnect so that the close it causes is treated as intended and not retried.
        /// DoConnectToServer clears it on the next dial.
        /// </summary>
        private bool _isDisconnectByClientLogic;
        /// <summary>
        /// True during the 500 ms wait before a retry. Other retry requests that arrive in that
        /// time are dropped.
        /// </summary>
        private bool _isRetryPending;
        /// <summary>
        /// Counts retries since the last successful login and is reset to zero only in
        /// LoginWebSocket.
        /// </summary>
        private int countRetry = 0;
        private int MAX_RETRY = 3;

        protected override void Awake()
        {
            CommonLog.Log("WebSocketInitializer Awake");
            
            base.Awake();
        }

        public async UniTaskVoid DoConnectToServer(bool isRetry = false)
        {
            // Returns at once while an attempt is in flight or a connection is live, so
            // overlapping calls do not dial twice.
            if (_isConnecting || _isConnected)
                return;

            if (isRetry)
            {
                if (_isRetryPending)
                    return;
                // The counter rises before the check. Trace with MAX_RETRY 3: consecutive failed
                // retries bring countRetry to 1, 2 and 3, and each one dials. The fourth makes it
                // 4 > 3, so it reports a lost connection and stops.
                countRetry++;
                if (countRetry > MAX_RETRY)
                {
                    MonoSingleton<NetworkAvailabilityHandler>.Instance.HandleLostConnection(ConnectionLostCause.DisconnectWebsocket ,"Home","WS MAX RETRY");
                    return;
                }

                _isRetryPending = true;
                await UniTask.Delay(500);
                _isRetryPending = false;
                // Rechecks after the wait because another call may have started a connection in
                // the meantime.
                if (_isConnecting || _isConnected)
                    return;
            }

            _isConnecting = true;

            _isDisconnectByClientLogic = false;
            // The access token goes into the client key as a bearer value.
            var userJwt = "Bearer " + accessTokenDataAsset.GetAccessToken();
            CommonLog.Log("DoConnectToServer start dial");
            await WebSocketAPI.Dial(userJwt, HandleNeffosClientState,
                OnError: OnError, OnClosed: OnClosed, this);
        }

        async UniTask LoginWebSocket()
        {
            CommonLog.Log("DoConnectToServer done dial, call event login");
            try
            {
                // Waits until the game namespace is reachable before asking. This wait has no
                // timeout and no cancellation.
                await UniTask.WaitUntil(() => WebSocketAPI.GetGameConnection() != null);
                var reply = await WebSocketAPI.GetGameConnection()
                    .Ask(LoginEvent, "");
                // A reply carrying an error ends the attempt without marking it connected. A null
                // reply counts as success.
                if (reply != null && !string.IsNullOrEmpty(reply.Error))
                {
                    CommonLog.Log("DoConnectToServer login error " + reply.Error);
                    _isConnecting = false;
                    return;
                }
            }
            catch (Exception e)
            {
                CommonLog.Log("DoConnectToServer login failed " + e);
                _isConnecting = false;
                return;
            }
            CommonLog.Log("DoConnectToServer done login, finish");
            // Connected is set only after login answers; a failed login clears _isConnecting.
            _isConnected = true;
            countRetry = 0;
            _isConnecting = false;
            OnDoneMakeConnection?.Invoke();
        }

        public void Disconnect()
        {
            _isDisconnectByClientLogic = true;
            WebSocketAPI.CloseConnection();
        }

        private void OnError(string exception)
        {
            CommonLog.Log("WS  OnError " + exception);
            HandleDisconnectWS("WSOnError - " + exception);
        }

        private void OnClosed(ushort code, string reason)
        {
            CommonLog.Log("WS OnClosed " + reason);
            HandleDisconnectWS("WSOnClosed - " + reason);
        }

        private void HandleDisconnectWS(string msg)
        {
            // Both branches reset the flags and drop the client so that a later DoConnectToServer
            // can dial again. A client-initiated close stops here.
            if (_isDisconnectByClientLogic)
            {
                _isConnected = false;
                _isConnecting = false;
                WebSocketAPI.CleanUp();
                CommonLog.Log("HandleDisconnectWS But ForceDisconnect " + msg);
                return;
            }

            _isConnected = false;
            _isConnecting = false;
            WebSocketAPI.CleanUp();
            // No reconnect is attempted while the network is already marked disconnected.
            if (MonoSingleton<NetworkAvailabilityHandler>.Instance.NetworkState == NetworkAvailabilityHandler.NetworkStateEnum.DISCONNECTED)
            {
                return;
            }
            // Offline and Online retry in the background. InParty and FindMatch report a lost
            // connection with "Home" and the close message. PreInGame and InGame do nothing, so no
            // retry happens in those states.
            switch (PlayerDataAsset.MainPlayerStatus)
            {
                case PlayerStatus.Offline:
                case PlayerStatus.Online:
                    DoConnectToServer(isRetry: true);
                    break;
                case PlayerStatus.InParty:
                case PlayerStatus.FindMatch:
                    MonoSingleton<NetworkAvailabilityHandler>.Instance.HandleLostConnection(ConnectionLostCause.DisconnectWebsocket ,"Home",msg);
                    break;
                case PlayerStatus.PreInGame:
                case PlayerStatus.InGame:
                    break;
            }
        }

        private void HandleNeffosClientState(NeffosCSharp.NeffosClientState state)
        {
            CommonLog.Log("HandleNeffosClientState - " + state.ToString());
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            WebSocketAPI.CloseConnection();
        }

        /// <summary>
        /// Runs when a namespace connects. Login starts without being awaited, and the message's
        /// error string is passed back unchanged.
        /// </summary>
        public string OnNamespaceConnected(NeffosCSharp.NSConnection connection, NeffosCSharp.Message message)
        {
            LoginWebSocket().Forget();
            return message.Error;
        }

        public string OnNamespaceDisconnect(NeffosCSharp.NSConnection connection, NeffosCSharp.Message message)
        {
            UnityEngine.Debug.Log("<color=red>[Websocket] OnNamespaceDisconnect</color> " + message.Error);

            return message.Error;
        }

        public string OnRoomJoined(NeffosCSharp.NSConnection connection, NeffosCSharp.Message message)
        {
            return message.Error;
        }

        public string OnRoomLeft(NeffosCSharp.NSConnection connection, NeffosCSharp.Message message)
        {
            return message.Error;
        }

        /// <summary>
        /// Gives every other incoming event an empty reply.
        /// </summary>
        public string Handle(NeffosCSharp.NSConnection nsConnection, NeffosCSharp.Message message)
        {
            return string.Empty;
        }
    }
}
