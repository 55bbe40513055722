/*
 * Handles the server's DisconnectPrevDevice event by closing the socket, marking the network
 * disconnected and showing a "logged in on another device" dialog whose choices either quit or
 * force a disconnect. The handler is registered each time WebSocketInitializer reports a finished
 * connection, because RegisterEvent does nothing while no game namespace exists. It is removed
 * again on destroy.
 */
using System;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using NeffosCSharp;
using UnityEngine;
using UnityScreenNavigator.Runtime.Interactivity;

namespace Quarito.WebSocket
{
    public class MultipleDeviceLoginHandler : MonoSingleton<MultipleDeviceLoginHandler>
    {
        
        [SerializeField] private GameEventVoidSO logOutEventSO;
        [SerializeField] private AccessTokenDataAsset accessTokenDataAsset;

        private const string Event = "DisconnectPrevDevice";
        protected override void Awake()
        {
            base.Awake();
            // Subscribing here instead of registering directly puts off registration until login
            // on the game namespace has succeeded.
            MonoSingleton<WebSocketInitializer>.Instance.OnDoneMakeConnection += OnConnected;
        }

        private void OnConnected()
        {
            WebSocketAPI.RegisterEvent(Event, HandleDisconnect);
        }

        protected override void OnDestroy()
        {
            WebSocketAPI.UnRegisterEvent(Event, HandleDisconnect);
            base.OnDestroy();
        }

        /// <summary>
        /// Returns an empty string on every path, and exceptions are logged instead of being passed
        /// back to the socket library.
        /// </summary>
        string HandleDisconnect(NSConnection nsConn, Message message)
        {
            try
            {
                if (message.Event.Equals(Event))
                {
                    CommonLog.Log("[Websocket] Received event from server: " + message.Event);
                    // The next lines set the status to disconnected, so a second event after the
                    // first is ignored here and does not open another dialog.
                    if (MonoSingleton<NetworkAvailabilityHandler>.Instance.NetworkState ==
                        NetworkAvailabilityHandler.NetworkStateEnum.DISCONNECTED)
                    {
                        CommonLog.Log("HandleDisconnect IsDisconnected");
                        return String.Empty;
                    }

                    // Closes the socket before changing the status, then shows the dialog without
                    // awaiting it so the handler returns at once.
                    WebSocketAPI.CloseConnection();
                    MonoSingleton<NetworkAvailabilityHandler>.Instance.ChangeStatusDisconnected();
                    HandleAlertDialog().Forget();
                }
            }
            catch (Exception e)
            {
                CommonLog.LogError(e);
            }

            return string.Empty;
        }

        private async UniTask HandleAlertDialog()
        {
            // These static settings choose the dialog and layer that ShowMessage uses, so they are
            // set before each call.
            AlertDialog.DialogKey = "AlertDialog";
            AlertDialog.DialogLayer = "Dialog_Container";
            var alertDialog = await AlertDialog.ShowMessage("You have logged in on another device",
                "Notice", "Try Again", "Quit",300);
            alertDialog.UserClick.Subscribe(HandleClick);
        }

        /// <summary>
        /// -2 quits the application and -1 forces a disconnect through NetworkAvailabilityHandler.
        /// Other values do nothing.
        /// </summary>
        void HandleClick(int click)
        {
            switch (click)
            {
                case -2:
                    Application.Quit();
                    break;
                case -1:
                    MonoSingleton<NetworkAvailabilityHandler>.Instance.ForceDisconnect();
                    break;
            }
        }
    }
}
