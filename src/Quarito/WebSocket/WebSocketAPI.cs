/*
 * Static front end over a single NeffosClient held in Client. Dial creates the client and connects
 * it to the "Game" namespace, and the other methods look up that namespace to register handlers,
 * send binary events or ask for replies. Most lookups go through GetNsConnection, so before Dial,
 * after CleanUp or before the namespace connects they do nothing or return null. GetRoom is the
 * exception and needs a connected client.
 */
using System;
using Cysharp.Threading.Tasks;
using Google.Protobuf;
using NeffosCSharp;
using Quarito.Internal;

namespace Quarito.WebSocket
{
    public static class WebSocketAPI
    {
        private const string Namespace = "Game";
        private const string ChatEvent = "Say";
        private const string JoinWaitingRoomEvent = "JoinWaitingRoom";

        public static NeffosClient Client { get; private set; }
        /// <summary>
        /// Passed to Options in Dial as the reconnect count and interval.
        /// </summary>
        private const int ReconnectAttempts = 3; /* 3 times */
        private const float ReconnectEvery = 5f; /* 5 seconds*/

        /// <summary>
        /// Each call builds a new client and overwrites Client. It wires the state, error and close
        /// callbacks, sets the JWT as the client key, then dials and connects the game namespace.
        /// </summary>
        public static async UniTask Dial(string userJwt, Action<NeffosClientState> onStateChanged,
            Action<string> OnError,
            Action<ushort, string> OnClosed,
            params ConnectionHandles.IConnectionHandler[] connectionHanlders)
        {
            var option = new Options(ReconnectAttempts, ReconnectEvery,dontAutoReconnectOnSocketFailure:false);
            Client = new NeffosClient(QuaritoUnityHttp.Settings.WebSocketURL, option, connectionHanlders);
            Client.State.Subscribe(onStateChanged);
            Client.Error = OnError;
            Client.Closed = OnClosed;
            Client.Key = userJwt;
            var e = await Client.DialAsync(UnityEngine.Debug.LogError);
            await e.Connect(Namespace);
        }

        public static NSConnection GetNsConnection(string namespaceName)
        {
            if (Client == null || Client.Connection == null)
                return null;

            return Client.Connection.GetNamespace(namespaceName);
        }

        public static NSConnection GetGameConnection()
        {
            return GetNsConnection(Namespace);
        }

        /// <summary>
        /// Closes without clearing Client; CleanUp drops the reference separately.
        /// </summary>
        public static void CloseConnection()
        {
            Client?.Close();
        }

        public static void CleanUp()
        {
            Client = null;
        }

        /// <summary>
        /// Unlike the other lookups there is no null check, so calling this before a dial throws
        /// NullReferenceException.
        /// </summary>
        public static Room GetRoom(string roomName)
        {
            return Client.Connection.GetNamespace(Namespace).GetJoinedRoom(roomName);
        }

        public static void SendChatMessage(this Room room, string message)
        {
            room.Emit(ChatEvent, message);
        }

        public static void RegisterEvent(string eventName,
            System.Func<NSConnection, Message, string> eventHandler)
        {
            var ns = GetNsConnection(Namespace);
            if (ns == null)
            {
                return;
            }

            // A new event name gets its own entry, while an existing one combines delegates, so
            // registering the same handler twice puts it in the chain twice.
            if (!ns.Events.TryGetValue(eventName, out _))
                ns.Events.Add(eventName, eventHandler);
            else
                ns.Events[eventName] += eventHandler;
        }

        public static void UnRegisterEvent(string eventName,
            System.Func<NSConnection, Message, string> eventHandler)
        {
            var ns = GetNsConnection(Namespace);
            if (ns == null)
            {
                return;
            }

            // Removing the last handler can leave a null entry, so a null value is treated as
            // nothing to remove.
            if (!ns.Events.TryGetValue(eventName, out var handler) || handler == null)
                return;
            ns.Events[eventName] -= eventHandler;
        }

        public static void EmitBinary(string eventName, byte[] data)
        {
            var ns = GetNsConnection(Namespace);
            if (ns == null)
            {
                return;
            }

            ns.EmitBinary(eventName, data);
        }

        public static async UniTask<Message> AskBinary(string eventName, byte[] data)
        {
            var ns = GetNsConnection(Namespace);
            if (ns == null)
            {
                return null;
            }

            return await ns.Ask(eventName, data);
        }


        /// <summary>
        /// Serializes the protobuf message to bytes and returns whatever the room's EmitBinary
        /// reports. A null room returns false without sending.
        /// </summary>
        public static bool Emit(this Room room, string eventName, IMessage message)
        {
            if (room == null)
            {
                return false;
            }

            CommonLog.Log($"Emit event {eventName} to room {room.Name} with message {message.ToString()}");
            return room.EmitBinary(eventName, message.ToByteArray());
        }
    }
}
