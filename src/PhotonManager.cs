using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using ExitGames.Client.Photon;
using Photon.Deterministic;
using Photon.Realtime;
using Quantum;
using UnityEngine;

/// <summary>
/// The game's Photon connection: connects to a region, joins each round's room, sets and reads the
/// room's properties, raises and dispatches the game's events, counts the players who are ready,
/// reports drops and failed joins, reconnects into a lost room, and starts the Quantum simulation.
/// </summary>
public class PhotonManager : MonoSingleton<PhotonManager>, IConnectionCallbacks, IMatchmakingCallbacks,
    IInRoomCallbacks, IOnEventCallback
{
    /// <summary>
    /// The game's Photon events.
    /// </summary>
    public enum PhotonEventCode : byte
    {
        StartGame = 1,
        Ready = 2
    }

    /// <summary>
    /// Room property the master sets when it raises StartGame, so players who join late start too.
    /// </summary>
    private const string ROOM_PROPERTY_START_GAME = "isStartGame";

    /// <summary>
    /// ReconnectAndRejoin results besides 0 (back in the room) and the join's own error codes.
    /// </summary>
    public const int REJOIN_NOTHING_TO_REJOIN = -1;
    public const int REJOIN_CONNECTION_FAILED = -2;

    [SerializeField] private PlayerDataAsset mainPlayerDataAsset;
    [SerializeField] private MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] private ReconnectInfo reconnectInfo;

    private readonly LoadBalancingClient client = new LoadBalancingClient();
    private readonly Dictionary<PhotonEventCode, Action<object>> eventHandlers = new Dictionary<PhotonEventCode, Action<object>>();
    private bool disconnectAfterLeaving;
    private short lastJoinFailCode;
    private Room startGameReceivedInRoom;

    public event Action<DisconnectCause> OnDisconnectedCallback;
    public event Action<Player> OnMasterClientSwitch;
    public event Action<short, string> OnJoinRoomFailCallback;

    /// <summary>
    /// Set for games played without Photon; the callers then skip the room.
    /// </summary>
    public bool IsOfflineMode { get; set; }

    public ClientState State => client.State;
    public bool IsConnectedAndReady => client.IsConnectedAndReady;
    public bool IsInRoom => client.InRoom;

    /// <summary>
    /// The local player, in or out of a room; the same object as its entry in the room's players.
    /// </summary>
    public Player LocalPlayer => client.LocalPlayer;

    public Room CurrentRoom => client.CurrentRoom;

    protected override void Awake()
    {
        base.Awake();
        if (Instance != this)
        {
            return;
        }
        client.AddCallbackTarget(this);
    }

    protected override void OnDestroy()
    {
        client.RemoveCallbackTarget(this);
        if (client.IsConnected)
        {
            client.Disconnect();
        }
        base.OnDestroy();
    }

    #region Connection

    /// <summary>
    /// Connects to the region's master server; none is the best region, and overrideRegion puts the
    /// region of the last connection (kept for reconnecting) in place of the one given. A connection
    /// to another region is ended first. Completes once connected, or once the attempt failed, which
    /// OnDisconnectedCallback reports.
    /// </summary>
    public async UniTask ConnectToSpecificRegion(CloudRegionCode region, bool overrideRegion = false)
    {
        if (overrideRegion && reconnectInfo.RegionCode != CloudRegionCode.none)
        {
            region = reconnectInfo.RegionCode;
        }
        string regionName = region != CloudRegionCode.none && Enum.IsDefined(typeof(CloudRegionCode), region)
            ? region.ToString()
            : null;

        if (IsChangingState())
        {
            await UniTask.WaitUntil(() => !IsChangingState());
        }
        if (client.IsConnectedAndReady)
        {
            if (regionName == null || regionName == client.CloudRegion)
            {
                return;
            }
            client.Disconnect();
            await UniTask.WaitUntil(() => client.State == ClientState.Disconnected);
        }

        client.UserId = mainPlayerDataAsset.UserId;
        client.NickName = mainPlayerDataAsset.UserName.Value;
        CommonLog.Log("PhotonManager connect to " + (regionName ?? "the best region"));
        if (!client.ConnectUsingSettings(new AppSettings { FixedRegion = regionName }))
        {
            return;
        }
        await UniTask.WaitUntil(() => client.State != ClientState.ConnectingToMasterServer);
    }

    /// <summary>
    /// After a connection lost in a room, connects again and rejoins that room. Returns 0 once back in
    /// the room; otherwise the join's error code, REJOIN_NOTHING_TO_REJOIN when no room was lost, or
    /// REJOIN_CONNECTION_FAILED when the connection could not be made.
    /// </summary>
    public async UniTask<int> ReconnectAndRejoin()
    {
        if (client.InRoom)
        {
            return 0;
        }
        if (!client.ReconnectAndRejoin())
        {
            return REJOIN_NOTHING_TO_REJOIN;
        }

        lastJoinFailCode = 0;
        await UniTask.WaitUntil(() => client.State == ClientState.Joined
                                      || client.State == ClientState.ConnectedToMasterServer
                                      || client.State == ClientState.Disconnected);
        if (client.InRoom)
        {
            return 0;
        }
        return client.State == ClientState.Disconnected ? REJOIN_CONNECTION_FAILED : lastJoinFailCode;
    }

    /// <summary>
    /// Admin test: cuts the connection as a lost network would, so the drop handling runs.
    /// </summary>
    public void DisconnectAdmin()
    {
        CommonLog.Log("PhotonManager admin disconnect");
        client.SimulateConnectionLoss();
    }

    private bool IsChangingState()
    {
        switch (client.State)
        {
            case ClientState.ConnectingToMasterServer:
            case ClientState.ConnectingToGameServer:
            case ClientState.Joining:
            case ClientState.Leaving:
            case ClientState.Disconnecting:
                return true;
            default:
                return false;
        }
    }

    #endregion

    #region Room

    /// <summary>
    /// Joins the named room of the connected region, creating it with the options when it does not
    /// exist. Completes once in the room, or once the join failed (OnJoinRoomFailCallback) or the
    /// connection dropped; a join that cannot be sent is reported as a failed join.
    /// </summary>
    public async UniTask JoinOrCreateRoom(EnterRoomParams enterRoomParams, CancellationToken cancellationToken)
    {
        if (!client.OpJoinOrCreateRoom(enterRoomParams))
        {
            await UniTask.Yield(cancellationToken);
            OnJoinRoomFailed(ErrorCode.OperationNotAllowedInCurrentState,
                $"JoinOrCreateRoom {enterRoomParams?.RoomName} while {client.State}");
            return;
        }
        await UniTask.WaitUntil(() => client.State != ClientState.Joining, PlayerLoopTiming.Update, cancellationToken);
    }

    /// <summary>
    /// Sends a rejoin into the named room as this user's inactive player; false when it cannot be
    /// sent. IsInRoom turns true, or OnJoinRoomFailCallback reports the failure.
    /// </summary>
    public bool ReJoinRoom(string roomName)
    {
        CommonLog.Log("PhotonManager rejoin " + roomName);
        return client.OpRejoinRoom(roomName);
    }

    /// <summary>
    /// Leaves the room, as an inactive player that may rejoin when becomeInactive. With disconnect the
    /// connection ends once out of the room; without, the client stays on the master server.
    /// </summary>
    public void LeaveRoom(bool becomeInactive, bool disconnect = true)
    {
        if (client.InRoom)
        {
            disconnectAfterLeaving = disconnect;
            client.OpLeaveRoom(becomeInactive);
            return;
        }
        if (disconnect)
        {
            client.Disconnect();
        }
    }

    public bool IsMasterClient()
    {
        return client.InRoom && client.LocalPlayer.IsMasterClient;
    }

    /// <summary>
    /// The room property as this client last heard it; false out of a room or when it is not set.
    /// </summary>
    public bool TryGetRoomProperty(string key, out object value)
    {
        value = null;
        return client.InRoom && client.CurrentRoom.CustomProperties.TryGetValue(key, out value);
    }

    /// <summary>
    /// Sends property changes to the room; every player hears of them in OnRoomPropertiesUpdate.
    /// </summary>
    public void SetRoomProperties(Hashtable properties)
    {
        if (!client.InRoom || !client.CurrentRoom.SetCustomProperties(properties))
        {
            CommonLog.LogError("SetRoomProperties not sent, client is " + client.State);
        }
    }

    #endregion

    #region Events

    public void SubcribeOnEventRaised(PhotonEventCode eventCode, Action<object> handler)
    {
        eventHandlers.TryGetValue(eventCode, out var handlers);
        eventHandlers[eventCode] = handlers + handler;
    }

    public void UnsubcribeOnEventRaised(PhotonEventCode eventCode, Action<object> handler)
    {
        if (eventHandlers.TryGetValue(eventCode, out var handlers))
        {
            eventHandlers[eventCode] = handlers - handler;
        }
    }

    /// <summary>
    /// Raises the event in the room. StartGame raised by the master also marks the room started.
    /// </summary>
    public void RaisePhotonEvent(PhotonEventCode eventCode, object data, RaiseEventOptions options, SendOptions sendOptions)
    {
        if (!client.OpRaiseEvent((byte)eventCode, data, options, sendOptions))
        {
            CommonLog.LogError($"RaisePhotonEvent {eventCode} not sent, client is {client.State}");
            return;
        }
        if (eventCode == PhotonEventCode.StartGame && client.LocalPlayer.IsMasterClient)
        {
            client.CurrentRoom.SetCustomProperties(new Hashtable { { ROOM_PROPERTY_START_GAME, true } });
        }
    }

    /// <summary>
    /// Tells every player in the room, this one too, that this player has loaded the round.
    /// </summary>
    public void CallReadyForLocalPlayer()
    {
        RaisePhotonEvent(PhotonEventCode.Ready, client.UserId,
            new RaiseEventOptions { Receivers = ReceiverGroup.All }, SendOptions.SendReliable);
    }

    private void DispatchEvent(PhotonEventCode eventCode, object data)
    {
        if (eventCode == PhotonEventCode.StartGame)
        {
            startGameReceivedInRoom = client.CurrentRoom;
        }
        if (eventHandlers.TryGetValue(eventCode, out var handlers))
        {
            handlers?.Invoke(data);
        }
    }

    #endregion

    #region Quantum

    /// <summary>
    /// Starts the round's simulation on the map with the config; the local player takes part unless
    /// spectating. frameData and frameNumber resume a match from a snapshot after a reconnect.
    /// </summary>
    public void StartQuantumGame(AssetGuid mapGuid, RuntimeConfig runtimeConfig, DeterministicGameMode gameMode,
        byte[] frameData, int frameNumber = 0)
    {
        runtimeConfig.Map.Id = mapGuid;
        var startParameters = new QuantumRunner.StartParameters
        {
            RuntimeConfig = runtimeConfig,
            GameMode = gameMode,
            LocalPlayerCount = gameMode == DeterministicGameMode.Spectating ? 0 : 1,
            PlayerCount = !IsOfflineMode && client.InRoom ? client.CurrentRoom.PlayerCount : 1,
            FrameData = frameData,
            InitialFrame = frameNumber,
        };
        string clientId = string.IsNullOrEmpty(client.UserId) ? mainPlayerDataAsset.UserId : client.UserId;
        CommonLog.Log($"PhotonManager start Quantum {gameMode} map {mapGuid} frame {frameNumber}");
        QuantumRunner.StartGame(clientId, startParameters);
    }

    #endregion

    #region Photon callbacks

    /// <summary>
    /// Keeps the user and the region for a later reconnect.
    /// </summary>
    public void OnConnectedToMaster()
    {
        CommonLog.Log("PhotonManager connected to " + client.CloudRegion);
        Enum.TryParse(client.CloudRegion, out CloudRegionCode region);
        reconnectInfo.SaveCacheInfoConnect(client.UserId, region);
    }

    public void OnDisconnected(DisconnectCause cause)
    {
        CommonLog.Log("PhotonManager disconnected: " + cause);
        disconnectAfterLeaving = false;
        OnDisconnectedCallback?.Invoke(cause);
    }

    public void OnJoinRoomFailed(short returnCode, string message)
    {
        CommonLog.LogError($"PhotonManager join room failed {returnCode}: {message}");
        lastJoinFailCode = returnCode;
        OnJoinRoomFailCallback?.Invoke(returnCode, message);
    }

    public void OnLeftRoom()
    {
        if (!disconnectAfterLeaving)
        {
            return;
        }
        disconnectAfterLeaving = false;
        client.Disconnect();
    }

    /// <summary>
    /// A player who left or dropped is no longer ready; after a rejoin it sends Ready again.
    /// </summary>
    public void OnPlayerLeftRoom(Player otherPlayer)
    {
        if (!string.IsNullOrEmpty(otherPlayer.UserId))
        {
            matchFoundDataAsset.PlayerLeftRoom(otherPlayer.UserId);
        }
    }

    /// <summary>
    /// isStartGame turning true starts the game for a player that missed the StartGame event.
    /// </summary>
    public void OnRoomPropertiesUpdate(Hashtable propertiesThatChanged)
    {
        if (propertiesThatChanged[ROOM_PROPERTY_START_GAME] is true && startGameReceivedInRoom != client.CurrentRoom)
        {
            DispatchEvent(PhotonEventCode.StartGame, null);
        }
    }

    public void OnMasterClientSwitched(Player newMasterClient)
    {
        CommonLog.Log("PhotonManager new master client " + newMasterClient);
        OnMasterClientSwitch?.Invoke(newMasterClient);
    }

    /// <summary>
    /// Counts Ready players (their user id is the content), then hands the event to its subscribers.
    /// </summary>
    public void OnEvent(EventData photonEvent)
    {
        var eventCode = (PhotonEventCode)photonEvent.Code;
        if (eventCode == PhotonEventCode.Ready && photonEvent.CustomData is string userId)
        {
            matchFoundDataAsset.AddReadyPlayer(userId);
        }
        DispatchEvent(eventCode, photonEvent.CustomData);
    }

    #endregion
}
