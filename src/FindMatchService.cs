/*
 * Starts and cancels single-player matchmaking over the WebSocket connection, and turns the
 * server's found-match push into a MatchFoundDataModel stored in MatchFoundDataAsset. The found
 * and cancelled handlers are registered when the initializer reports a finished connection and
 * removed on destroy. CallReadyFindMatch only reports through its callbacks whether the search was
 * accepted; the match itself arrives later through HandleMatchFound. CancelFindMatch returns a
 * shared reactive property that HandleCancelMatching fills with the server's confirmation. A
 * failed ask instead sets it to a message with an empty User. An admin fake mode builds a local
 * match with one human and 31 bots instead.
 */
using System;
using System.Collections.Generic;
using Core.Proto;
using Cysharp.Threading.Tasks;
using Google.Protobuf;
using MatchFound;
using NeffosCSharp;
using Newtonsoft.Json;
using UnityEngine;
using Quarito;
using Quarito.WebSocket;
using Quantum;
using Cysharp.Threading.Tasks.Linq;
using Main;
using Quarito.Internal;


public class FindMatchService : MonoSingleton<FindMatchService>
{
    [SerializeField] private WebSocketInitializer _wsInitializer;
    [SerializeField] private PlayerDataAsset _mainPlayerDataAsset;
    [SerializeField] private MatchFoundDataAsset _matchFoundDataAsset;
    [SerializeField] private PartyService _partyService;
    [SerializeField] private GameConfigs gameConfigs;

    [SerializeField] private ThetanAnalyticAsset _thetanAnalyticAsset;

    private const float timeOutWaitForJoinParty = 5;

    /// <summary>
    /// Event names must match the server's exactly; the first and third are sent, the second and
    /// fourth are received.
    /// </summary>
    const string FindMatchEvent = "FindMatchSingle";
    const string MatchFoundEvent = "FoundMatch";
    const string CancelMatchingEvent = "CancelMatchingSingle";
    const string CanceledMatching = "CancelledMatching";
    /// <summary>
    /// True only while CancelFindMatch is running; the finally block clears it on every exit.
    /// </summary>
    private bool _isCancelingFindMatch = false;

    public bool IsCancelingFindMatch => _isCancelingFindMatch;

    protected override void Awake()
    {
        base.Awake();
        // Handlers cannot be registered before a connection exists, so registration waits for
        // OnDoneMakeConnection.
        _wsInitializer.OnDoneMakeConnection += OnConnected;
    }

    private void OnConnected ()
    {
        WebSocketAPI.RegisterEvent(MatchFoundEvent, HandleMatchFound);
        WebSocketAPI.RegisterEvent(CanceledMatching, HandleCancelMatching);
    }

    protected override void OnDestroy()
    {
        WebSocketAPI.UnRegisterEvent(MatchFoundEvent, HandleMatchFound);
        WebSocketAPI.UnRegisterEvent(CanceledMatching, HandleCancelMatching);
        base.OnDestroy();
    }


    /// <summary>
    /// Builds a local match from the admin dropdowns: one map, the main player plus 31 bots for 32
    /// entries, and round caps of 24, 12 and 6.
    /// </summary>
    private void FakeCallFindMatch(Action<float> onDoneCallback,
        Action<string> onErrorCallback)
    {
        var adminManager = MonoSingleton<NewAdminManager>.Instance;

        MatchFoundDataModel matchFoundData = new MatchFoundDataModel();

        List<GameDataModel> listGame = new List<GameDataModel>();

        var indexMapId = adminManager.dropDownGameMode.value;
        var allConfigs = gameConfigs.AllMapConfig;
        // Keeps the dropdown index inside the map list, e.g. index 7 with 5 configs becomes 4.
        indexMapId = Mathf.Clamp(indexMapId, 0, allConfigs.Length - 1);
        var configMap = allConfigs[indexMapId];

        listGame.Add(new GameDataModel()
        {
            mapId = configMap.mapId, gameDifficulty = (GameDifficulty)adminManager.dropDownGameDifficulty.value
        });

        matchFoundData.listGame = listGame;

        // Random.Range with ints excludes the upper bound, so ids run from "0" to "9999998".
        string randomIdMatch = $"{UnityEngine.Random.Range(0, 9999999)}";

        matchFoundData.roomID = randomIdMatch;
        matchFoundData.currentRound = 0;
        // Only the human player is listed as expected in the first round.
        matchFoundData.listUserIdExpectedInRound = new List<string> { _mainPlayerDataAsset.UserId };
        matchFoundData.peopleInRoom = new List<RoomPlayerData>
        {
            new RoomPlayerData
            {
                playerData = new PlayerFindMatchModel() { userId = _mainPlayerDataAsset.UserId, skin = _mainPlayerDataAsset.GetSelectedMinionSkinId() },
                playerType = PlayerType.Human,
                playerInRoomType = PlayerInRoomType.Player,
            }
        };
        // Bots get ids Bot0 to Bot30 and no skin.
        for (int i = 0; i < 31; i++)
        {
            matchFoundData.peopleInRoom.Add(new RoomPlayerData
            {
                playerData = new PlayerFindMatchModel() {userId = $"Bot{i}"},
                playerType = PlayerType.Bot,
                playerInRoomType = PlayerInRoomType.Player
            });
        }

        matchFoundData.photonRegionToConnect = CloudRegionCode.asia;
        matchFoundData.listMaxPlayerPerRound = new System.Collections.Generic.List<int>() {24,12,6};
        // The search is accepted before the match is found, as the server answers.
        onDoneCallback?.Invoke(-1);
        // The match data is stored after the callback, so the caller sees the accepted search
        // before the match data is set.
        _matchFoundDataAsset.SetDataMatchFound(matchFoundData);
    }

    /// <summary>
    /// Declared async void, so callers cannot await it; every outcome, exceptions included, is
    /// reported only through the two callbacks.
    /// </summary>
    public async void CallReadyFindMatch(Action<float> onDoneCallback,
        Action<string> onErrorCallback)
    {
        // Fake mode fills in match data at once.
        if (MonoSingleton<NewAdminManager>.Instance.IsUseFakeGameIds)
        {
            FakeCallFindMatch(onDoneCallback, onErrorCallback);
            return;
        }

        try
        {
            if (_wsInitializer == null)
            {
                CommonLog.LogError($"CallReadyFindMatch with _wsInitializer null");
                onErrorCallback?.Invoke("Unknown error");
                return;
            }
            // Waits a fixed 2 seconds once if a connection is in progress; if it is still not
            // connected after that, the search fails and is logged to analytics.
            if(_wsInitializer.IsConnecting) await UniTask.Delay(2000);
            if (_wsInitializer.IsConnected == false)
            {
                onErrorCallback?.Invoke("Is not connected to server yet");
                _thetanAnalyticAsset.LogFindMatchError(ThetanAnalyticAsset.FindMatchErrorCode
                    .NotConnectedToWebSocket);
                return;
            }
            // The protobuf ReadyMessage carries the user id and the find-match version from the
            // HTTP settings, serialized with ToByteArray.
            var readyMessage = new ReadyMessage();
            readyMessage.User = _mainPlayerDataAsset.UserId;
            readyMessage.FindMatchVersion =Quarito.Internal.QuaritoUnityHttp.Settings.FindMatchVersion ;
            // Ask waits for the server's reply to this event; a null reply is handled as an
            // unknown error.
            var responseMessage =
                await WebSocketAPI.GetGameConnection().Ask(FindMatchEvent, readyMessage.ToByteArray());

            CommonLog.Log("CallReadyFindMatch done ask for find match");
            if (responseMessage == null)
            {
                CommonLog.LogError("CallReadyFindMatch ask receive null response");
                onErrorCallback?.Invoke("Unknown error");
                return;
            }

            if (responseMessage.IsError == false)
            {
                // Success only means the server accepted the search; the match arrives later as a
                // separate FoundMatch push.
                onDoneCallback?.Invoke(-1);
            }
            else
            {
                onErrorCallback?.Invoke("Unknown error");
            }
        }
        catch (OperationCanceledException e)
        {
            // Cancellation is reported the same way as any other failure, as "Unknown error".
            CommonLog.LogError("CallReadyFindMatch handle exception " + e.Message + "\n" + e.StackTrace);
            onErrorCallback?.Invoke("Unknown error");
        }
        catch (Exception e)
        {
            CommonLog.LogError("CallReadyFindMatch handle exception " + e.Message + "\n" + e.StackTrace);
            onErrorCallback?.Invoke("Unknown error");
        }
    }

    /// <summary>
    /// Handles the server's cancellation push. An error body is decoded as UTF-8 text, logged, and
    /// returned to the connection. Otherwise the body is parsed as a CancelMatchingMessage,
    /// published to the reactive property and stored in the match asset.
    /// </summary>
    private string HandleCancelMatching (NSConnection nSConnection, NeffosCSharp.Message message)
    {
        CommonLog.Log($"HandleCancelMatching");
        if (message.IsError)
        {
            string error = StringUtils.ToUTF8String(message.Body);
            CommonLog.LogError($"Cancel matching error {error}");
            // Null is also the reset value, so anyone waiting for a confirmation sees none.
            _cancelReactMessage.Value = null;
            return error;
        }
        
        CancelMatchingMessage body = CancelMatchingMessage.Parser.ParseFrom(message.Body);
        _cancelReactMessage.Value = body;
        _matchFoundDataAsset.SetDataMatchCancelSuccess(body);
        return null;
    }

    /// <summary>
    /// Shared by CancelFindMatch, which resets and returns it, and HandleCancelMatching, which
    /// fills it; callers wait for its value to change.
    /// </summary>
    AsyncReactiveProperty<CancelMatchingMessage> _cancelReactMessage = new AsyncReactiveProperty<CancelMatchingMessage>(null);
    public async UniTask<AsyncReactiveProperty<CancelMatchingMessage>> CancelFindMatch()
    {
        _isCancelingFindMatch = true;
        try
        {
            // Cleared before asking so a confirmation from an earlier cancel is not mistaken for
            // this one.
            _cancelReactMessage.Value = null;
            CommonLog.Log("CancelFindMatch Start");
            var message = await WebSocketAPI.AskBinary(CancelMatchingEvent, null);
            // On an error reply, a message with an empty User marks the cancel as failed. On
            // success nothing is set here, because the confirmation comes from the
            // CancelledMatching push.
            if (message.IsError)
            {
                CommonLog.Log("CancelFindMatch Ask with error return");
               
                _cancelReactMessage.Value = new CancelMatchingMessage()
                {
                    User = string.Empty
                };
                return _cancelReactMessage;
            }

            CommonLog.Log("CancelFindMatch Ask success");
            return _cancelReactMessage;
        }
        catch (Exception e)
        {
            CommonLog.LogError("CancelFindMatch is error: " + e.GetBaseException() + "\n" + e.StackTrace);
            // Marked failed as an error reply is, so waiters do not wait for a confirmation.
            _cancelReactMessage.Value = new CancelMatchingMessage()
            {
                User = string.Empty
            };
            return _cancelReactMessage;
        }
        finally
        {
            // Runs after every return and after the catch, so the flag cannot stay set.
            _isCancelingFindMatch = false;
        }
    }

    private string HandleMatchFound(NSConnection nsConnection, NeffosCSharp.Message msg)
    {
        var msgBody = MatchFoundResponseProto.Parser.ParseFrom(msg.Body);

        CommonLog.Log("MatchFound - " + msgBody.MatchId);
        // Without a live PhotonManager nothing is stored, and the handler returns an error string
        // to the connection.
        if (!PhotonManager.IsAlive)
        {
            return "PhotonManager is not alive, cannot process match found";
        }

        List<RoomPlayerData> playerFindMatchData = new List<RoomPlayerData>();
        foreach (var playerInfoMatchProto in msgBody.Players)
        {
            CommonLog.Log("Process match found add player " + playerInfoMatchProto.PlayerId);
            // BrainType 0 casts to PlayerType value 0 and any other BrainType to value 1, while
            // the raw level is kept; e.g. BrainType 3 gives type 1 and brainLevel 3.
            var player = new RoomPlayerData()
            {
                playerData = PlayerFindMatchModel.ParseFromPlayerInfoMatchProto(playerInfoMatchProto),
                playerType = (PlayerType)(playerInfoMatchProto.BrainType==0?0:1),
                brainLevel = playerInfoMatchProto.BrainType,
                playerInRoomType = PlayerInRoomType.Player
            };
            playerFindMatchData.Add(player);
            CommonLog.Log("Process match found add player: brain type " + playerInfoMatchProto.BrainType);
        }

        List<GameDataModel> gameDatas = new List<GameDataModel>();

        // Each entry in MapIds becomes one game, with the server difficulty converted through
        // ToQuantumDifficulty.
        foreach (var beatmapData in msgBody.MapIds)
        {
            gameDatas.Add(new GameDataModel()
            {
                mapId = beatmapData.MapId,
                gameDifficulty = beatmapData.MapDifficulty.ToQuantumDifficulty()
            });

            CommonLog.Log("Process match found add match: (" + beatmapData.MapId + ", " +
                          beatmapData.MapDifficulty.ToQuantumDifficulty() + ")");
        }

        CommonLog.Log("Handle Match Found Data with mapids " + JsonConvert.SerializeObject(gameDatas));

        string roomName = msgBody.MatchId;


        var matchFoundData = new MatchFoundDataModel()
        {
            roomID = roomName,
            currentRound = 0,
            listGame = gameDatas,
            listUserIdExpectedInRound = playerFindMatchData.ConvertAll(x => x.playerData.userId),
            peopleInRoom = playerFindMatchData,
            photonRegionToConnect = (CloudRegionCode)msgBody.BestRegion,
            listMaxPlayerPerRound = new System.Collections.Generic.List<int>(msgBody.ListMaxPlayerPerRound),
        };
        _matchFoundDataAsset.SetDataMatchFound(matchFoundData);
        // Set only on this path, after the data is stored; the fake path in this class never sets
        // it.
        _matchFoundDataAsset.IsRealMatch = true;
        return null;
    }
}
