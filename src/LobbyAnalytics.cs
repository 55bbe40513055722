/*
 * Tracks whether the client is in a lobby room and records the room id and session sources in the
 * lobby data asset. Awake waits for the lobby network to exist, then subscribes to its join and
 * leave callbacks and to a lost-connection event. Join and leave raise game events. OnDestroy
 * unsubscribes and raises a final leave if the client is still in a room.
 */
using System;
using Cysharp.Threading.Tasks;
using EventChannel.Runtime;
using UnityEngine;
using Quarito;
using Quarito.LobbyAndWorld.Lobbies;

public class LobbyAnalytics : MonoBehaviour
{
    [Header("Game Event")]
    [Space(16)]
    [SerializeField] private GameEventVoidSO _onJoinRoomSuccessSO;

    [SerializeField] private GameEventVoidSO _onLeaveRoomSuccessSO;
    [SerializeField] private GameEventVoidSO _lostConnectionEventSO;
    [SerializeField] private LobbyDataAsset _lobbyDataAsset;

    bool _isConnectedToRoom = false;

    async void Awake()
    {
        if (QuaritoInstanceFinder.QuaritoLobbyNetwork == null)
        {
            await UniTask.WaitUntil(() => QuaritoInstanceFinder.QuaritoLobbyNetwork != null);
        }

        CommonLog.Log("LobbyAnalytics register event");
        QuaritoLobbyNetwork quaritoLobbyNetwork = QuaritoInstanceFinder.QuaritoLobbyNetwork;
        quaritoLobbyNetwork.OnClientJoinRoomSuccess += OnJoinRoomSuccess;
        quaritoLobbyNetwork.OnClientLeaveRoomSuccess += OnLeaveRoomSuccess;
        _lostConnectionEventSO.RegisterEvent(OnLostConnection);

        // The client may already be in a room by the time the network is found, so the join
        // handler runs now to set the room id and raise the join event.
        if (quaritoLobbyNetwork._currentRoom != null)
        {
            OnJoinRoomSuccess();
        }
    }

    private void OnJoinRoomSuccess()
    {
        _isConnectedToRoom = true;
        _lobbyDataAsset.RoomId = QuaritoInstanceFinder.QuaritoLobbyNetwork._currentRoom.Name;
        _onJoinRoomSuccessSO?.Raise();

        // Quit is the default way out once the client is in a room; a lost connection replaces it
        // with Disconnect.
        _lobbyDataAsset.LobbySourceOut = LobbyDataModel.LobbySourceOutType.Quit;
    }

    private void OnLeaveRoomSuccess()
    {
        _isConnectedToRoom = false;
        _onLeaveRoomSuccessSO?.Raise();
    }

    private void OnLostConnection()
    {
        _lobbyDataAsset.LobbySourceOut = LobbyDataModel.LobbySourceOutType.Disconnect;
        _lobbyDataAsset.LobbySourceIn = LobbyDataModel.LobbySourceInType.Disconnect;
    }

    public void OnApplicationQuit()
    {
        _lobbyDataAsset.LobbySourceOut = LobbyDataModel.LobbySourceOutType.Quit;
    }

    private void OnDestroy()
    {
        // Network subscriptions are removed only while the network instance exists.
        if (QuaritoInstanceFinder.QuaritoLobbyNetwork)
        {
            QuaritoInstanceFinder.QuaritoLobbyNetwork.OnClientJoinRoomSuccess -= OnJoinRoomSuccess;
            QuaritoInstanceFinder.QuaritoLobbyNetwork.OnClientLeaveRoomSuccess -= OnLeaveRoomSuccess;
        }

        _lostConnectionEventSO.UnRegisterEvent(OnLostConnection);
        if (_isConnectedToRoom)
        {
            OnLeaveRoomSuccess();
        }
    }
}
