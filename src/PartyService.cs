/*
 * Tracks which party room and waiting room this client is in by listening for the WebSocket
 * room-joined and room-left events, telling them apart by the "P-" and "W-" name prefixes. It can
 * ask the server to create a party room or join a waiting room. The tracked names change only when
 * the join and leave events arrive, not from the replies to those requests. Handlers are
 * registered once the initializer reports a connection and removed on destroy. Reset clears all
 * tracked state, for example before a new session.
 */
using NeffosCSharp;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Quarito;
using Quarito.WebSocket;

public class PartyService : MonoSingleton<PartyService>
{
    [SerializeField] private PlayerDataAsset _mainPlayerDataAsset;
    [SerializeField] private WebSocketInitializer _wsInitializer;
    const string JoinPartyEvent = "CreatePartyRoom";
    const string RoomPartyPrefix = "P-";
    /// <summary>
    /// Null or empty means not in a party room; IsJoinPartyRoom and GetCurrentPartyRoom depend on
    /// this.
    /// </summary>
    string _currentRoomPartyName;

    const string JoinWaitingRoomEvent = "JoinWaitingRoom";
    const string RoomWaitingPrefix = "W-";
    string _currentRoomWaitingName;
    /// <summary>
    /// Stops a second JoinWaitingRoom call from sending another ask while one is still waiting for
    /// its reply.
    /// </summary>
    bool isJoinningWaitingRoom = false;

    public string CurrentRoomPartyName => _currentRoomPartyName;

    public bool IsJoinPartyRoom => string.IsNullOrEmpty(_currentRoomPartyName) == false;


    protected override void Awake ()
    {
        base.Awake();
        _wsInitializer.OnDoneMakeConnection += OnConnectionCreated;
    }

    protected override void OnDestroy()
    {
        WebSocketAPI.UnRegisterEvent("_OnRoomJoined", HandleOnRoomJoin);
        WebSocketAPI.UnRegisterEvent("_OnRoomLeft", HandleOnRoomLeft);
        base.OnDestroy ();
    }

    void OnConnectionCreated ()
    {
        CommonLog.Log("WS OnConnectionCreated");
        WebSocketAPI.RegisterEvent("_OnRoomJoined", HandleOnRoomJoin);
        WebSocketAPI.RegisterEvent("_OnRoomLeft", HandleOnRoomLeft);
    }

    public void Reset ()
    {
        isJoinningWaitingRoom = false;
        _currentRoomPartyName = "";
        _currentRoomWaitingName = "";
    }
    

    public void JoinNewPartyRoom ()
    {
        // Sent without waiting for a reply; the party room name is recorded later by
        // HandleOnRoomJoin.
        WebSocketAPI.EmitBinary(JoinPartyEvent, null);
    }

    private string HandleOnRoomLeft(NSConnection nsConnection, NeffosCSharp.Message msg)
    {
        CommonLog.Log("WS OnRoomLeft - " + msg.Room);
        // Names that match neither prefix leave both fields unchanged.
        if (msg.Room.StartsWith(RoomPartyPrefix))
        {
            _currentRoomPartyName = string.Empty;
        }

        if (msg.Room.StartsWith(RoomWaitingPrefix))
        {
            _currentRoomWaitingName = string.Empty;
        }
        return null;
    }

    public string GetRoomPartyPrefix ()
    {
        return RoomPartyPrefix;
    }

    public NeffosCSharp.Room GetCurrentPartyRoom ()
    {
        // Returns null when no party room is tracked, without asking the WebSocket layer.
        if (string.IsNullOrEmpty (_currentRoomPartyName))
            return null;
        return WebSocketAPI.GetRoom (_currentRoomPartyName);
    }

    string HandleOnRoomJoin(NSConnection nsConnection, NeffosCSharp.Message msg)
    {
        CommonLog.Log("WS HandleOnRoomJoin - " + msg.Room);
        if (msg.Room.StartsWith(RoomPartyPrefix))
        {
            _currentRoomPartyName = msg.Room;
        }

        if (msg.Room.StartsWith(RoomWaitingPrefix))
        {
            _currentRoomWaitingName = msg.Room;
        }
        return null;
    }

    public string CurrentRoomWaitingName => _currentRoomWaitingName;
    /// <summary>
    /// Removes the prefix and every dash, e.g. "W-ab-12" becomes "ab12". It needs a name set by a
    /// join, a leave or Reset, because the field starts out null.
    /// </summary>
    public string CurrentRoomWaitingNamePretty => _currentRoomWaitingName.Replace(RoomWaitingPrefix, "").Replace("-", "");

    public bool IsJoinWaitingRoom => !string.IsNullOrEmpty(_currentRoomWaitingName);

    public async void JoinWaitingRoom ()
    {
        CommonLog.Log("WS JoinWaitingRoom");
        // This check uses the name set by the join event, so a join that has been asked for but
        // not yet confirmed does not stop a new call here.
        if (IsJoinWaitingRoom == true)
        {
            CommonLog.Log("You're already in WaitingRoom - " + _currentRoomWaitingName);
            return;
        }

        // Waits with no timeout until the initializer singleton reports a connection; it does not
        // use the serialized _wsInitializer field.
        if(!Quarito.WebSocket.WebSocketInitializer.Instance.IsConnected) await UniTask.WaitUntil(()=>Quarito.WebSocket.WebSocketInitializer.Instance.IsConnected);
        // Checked after the wait, so when several calls were waiting, only the first one to resume
        // sends the ask.
        if (isJoinningWaitingRoom)
        {
            CommonLog.Log("You're joinning WaitingRoom");
            return;
        }

        isJoinningWaitingRoom = true;
        var message = await WebSocketAPI.AskBinary(JoinWaitingRoomEvent, null);
        isJoinningWaitingRoom = false;
        // The reply is only logged; the waiting room name comes from the _OnRoomJoined event.
        if (message != null)
        {
            CommonLog.Log("Message Room = " + message.Room + " - namespace = " + message.Namespace);
        }
    }
}
