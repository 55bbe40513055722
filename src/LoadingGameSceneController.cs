/*
 * Takes the player from a found match to a running Quantum game. Awake picks the round, skipping
 * rounds if the real player count calls for it, and connects to the Photon region and room unless
 * in offline mode. It then waits for the show-map animation and hands the round's data to
 * HandleProcessGameData, which loads the map asset, preloads bundles and additively loads the map
 * scene. After that the local player is marked ready, and the master client raises StartGame once
 * enough users are ready or TimeOut expires; HandleEventStartGame then builds a RuntimeConfig and
 * starts Quantum. The flags isPlayingAnimShowMapComplete, isLoadAssetsDone and gameStarted gate
 * these async steps, one CancellationTokenSource aborts them, and disconnects or failed joins
 * retry up to MAX_RETRY_RECONNECT times.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using AddressableAssets;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using Newtonsoft.Json;
using Photon.Deterministic;
using Photon.Realtime;
using Quantum;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using Quarito;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class LoadingGameSceneController : MonoBehaviour, ICancelCommandListener
{
    /// <summary>
    /// Maps a game id to the addressable reference of its map config.
    /// </summary>
    [SerializeField] protected GameConfigs gameConfigs;    
    /// <summary>
    /// Holds the round, room ids, people in the room and per-round player caps; this controller
    /// also writes CurrentRound and TimeStartLoading back into it.
    /// </summary>
    [SerializeField] protected MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] private SkinConfig skinConfig;

    [SerializeField] protected LoadingGameUIController loadingGameUIController;
    [SerializeField] public RuntimeConfigContainer runtimeConfigContainer;
    [SerializeField] public PlayerDataAsset mainPlayerDataAsset;
    [SerializeField] protected CancelWatchGameAsset cancelWatchGameCommander;
    [SerializeField] private IngameResourceManager ingameResourceManager;
    [SerializeField] private ReconnectInfo reconnectInfo;
    [SerializeField] protected ThetanAnalyticAsset _thetanAnalyticAsset;
    /// <summary>
    /// Seconds the master client waits for CheckEnoughUserReady before raising StartGame anyway.
    /// </summary>
    [SerializeField] private float TimeOut = 5f;

    /// <summary>
    /// Set only by PlayShowMapAnimComplete; several awaits poll it every Update.
    /// </summary>
    protected bool isPlayingAnimShowMapComplete = false;
    /// <summary>
    /// Created once with the controller; after InvokeCancelCommand cancels it, every await that
    /// passes its token throws OperationCanceledException.
    /// </summary>
    protected CancellationTokenSource cancelationTokenSource = new ();

    /// <summary>
    /// Stays null until HandleProcessGameData assigns it, so a cancel before that point has no map
    /// reference to release.
    /// </summary>
    protected GameData gameData;
    protected MapAsset mapAsset;
    #region Connection

    /// <summary>
    /// The two counters are never reset, so the retry limit covers the whole stay in this scene
    /// rather than each connection attempt.
    /// </summary>
    private int _retryReconnectCount = 0;
    private int _retryJoinRoomCount = 0;
    /// <summary>
    /// The handlers compare with greater-than after incrementing, so the fourth failure of a kind
    /// is reported as a lost connection instead of retried.
    /// </summary>
    private const int MAX_RETRY_RECONNECT = 3;
    #endregion
    /// <summary>
    /// Lets HandleEventStartGame start the game once even if StartGame arrives more than once.
    /// </summary>
    protected bool gameStarted = false;
    /// <summary>
    /// Set after the map scene is loaded; the start-game and reconnect paths wait on it.
    /// </summary>
    protected bool isLoadAssetsDone = false;
    /// <summary>
    /// Analytics label, rebuilt in Awake from the chosen round, e.g. round 2 gives "gameround2".
    /// </summary>
    protected string loadingName = "gameround0";

    /// <summary>
    /// True from InvokeCancelCommand until HandleCancel runs; IsDoneCancel reports its inverse.
    /// </summary>
    private bool isCanceling;
    /// <summary>
    /// True once the local player is ready and only the StartGame event is pending;
    /// InvokeCancelCommand then calls HandleCancel directly instead of relying on an awaiting step
    /// to catch the cancellation.
    /// </summary>
    private bool isWaitingStartGameEvent;
    
    public static string LoadingGameSceneName = Constant.SCENE_LOADING_GAME;
    
    /// <summary>
    /// Start time in seconds, sent with every analytics step.
    /// </summary>
    protected int timeStartLoading;
    /// <summary>
    /// Millisecond timestamp of the last tracked step; TrackEventStep measures step durations from
    /// it.
    /// </summary>
    protected double timeCurrentStep;
    /// <summary>
    /// The round's selection: map id, difficulty and the map's addressable reference, which is
    /// released after the game starts or on cancel.
    /// </summary>
    [Serializable]
    protected class GameData
    {
        public int gameId;
        public GameDifficulty difficulty;
        public AssetReference mapAssetRef;
    }


    /// <summary>
    /// async void, so exceptions other than cancellation are not caught here, and Unity does not
    /// wait for the loading it starts.
    /// </summary>
    protected virtual async void Awake()
    {
        // Registers for cancel commands; the listener is removed only after the Quantum game
        // starts.
        cancelWatchGameCommander.SubcriceCancelListener(this);
        
        PlayerDataAsset.ChangeMainPlayerStatus(PlayerStatus.PreInGame);
        //Disable screen sleep
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // With no network the lost-connection handler takes over and no Photon callbacks are
        // registered.
        if (MonoSingleton<NetworkAvailabilityHandler>.Instance.NetworkState == NetworkAvailabilityHandler.NetworkStateEnum.DISCONNECTED)
        {
            MonoSingleton<NetworkAvailabilityHandler>.Instance.HandleLostConnection(ConnectionLostCause.NetworkOff, "Loading game", "LoadingGame Awake NWOff");
            return;
        }

        try
        {
            gameStarted = false;
            timeStartLoading = Utils.GetTimestampSecond();
            timeCurrentStep = Utils.GetTimestampMillisecond();
			matchFoundDataAsset.TimeStartLoading = timeStartLoading;
            // This local shadows the gameData field; the field stays null until
            // HandleProcessGameData runs.
            var gameData = CheckAndChangeRound();
            loadingName = $"gameround{matchFoundDataAsset.CurrentRound}";
            loadingGameUIController.SetupUI(gameData.gameId);
            LoadingGameSceneName = Constant.SCENE_LOADING_GAME;
            TrackEventStep(0);

            PhotonManager photonManager = MonoSingleton<PhotonManager>.Instance;
            // The callbacks are attached before connecting so that failures during the connect
            // reach the retry handlers.
            if (!photonManager.IsOfflineMode)
            {
                photonManager.SubcribeOnEventRaised(PhotonManager.PhotonEventCode.StartGame, HandleEventStartGame);
                photonManager.OnMasterClientSwitch += OnMasterClientSwitched;
                photonManager.OnDisconnectedCallback += HandleOnDisconnected;
                photonManager.OnJoinRoomFailCallback += HandleOnJoinRoomFailed;
                await ConnectToRoomPhoton();
            }
            TrackEventStep(1);
            // ConnectToRoomPhoton catches its own cancellation, so the token must be checked again
            // here.
            if (cancelationTokenSource.IsCancellationRequested)
            {
                HandleCancel();
                return;
            }

            if (!isPlayingAnimShowMapComplete)
            {
                await UniTask.WaitUntil(() => { return isPlayingAnimShowMapComplete; }, PlayerLoopTiming.Update,
                    cancelationTokenSource.Token);
            }

            if (cancelationTokenSource.IsCancellationRequested)
            {
                HandleCancel();
                return;
            }

            // Not awaited: asset loading continues after Awake returns.
            HandleProcessGameData(gameData);
            gameData = null;
        }
        catch (OperationCanceledException e)
        {
            HandleCancel();
        }
    }

    /// <summary>
    /// Unsubscribes only when the PhotonManager singleton still exists.
    /// </summary>
    private void OnDestroy()
    {
        if (MonoSingleton<PhotonManager>.IsAlive)
        {
            PhotonManager photonManager = MonoSingleton<PhotonManager>.Instance;
            photonManager.UnsubcribeOnEventRaised(PhotonManager.PhotonEventCode.StartGame, HandleEventStartGame);
            photonManager.OnMasterClientSwitch -= OnMasterClientSwitched;
            photonManager.OnDisconnectedCallback -= HandleOnDisconnected;
            photonManager.OnJoinRoomFailCallback -= HandleOnJoinRoomFailed;
        }
    }

    /// <summary>
    /// Connects to the region and then the room; it is also the full-reconnect path used by both
    /// retry handlers.
    /// </summary>
    protected async UniTask ConnectToRoomPhoton()
    {
        PhotonManager photonManager = MonoSingleton<PhotonManager>.Instance;
        try
        {
            // AttachExternalCancellation lets a cancel stop the wait even if the connect call
            // itself ignores the token.
            await ConnectToRegionPhoton().AttachExternalCancellation(cancelationTokenSource.Token);
            if (cancelationTokenSource.IsCancellationRequested)
            {
                HandleCancel();
                return;
            }
            await CreateOrJoinRoom().AttachExternalCancellation(cancelationTokenSource.Token);
         
        }
        catch (OperationCanceledException e)
        {
            HandleCancel();
        }
    }

    protected virtual async UniTask ConnectToRegionPhoton()
    {
        await MonoSingleton<PhotonManager>.Instance.ConnectToSpecificRegion(
            matchFoundDataAsset.PhotonRegionToConnect);
    }
    
    /// <summary>
    /// Each failure first checks the device network, then the retry limit; while Photon is still
    /// connected and ready it only rejoins the room, otherwise it reconnects from the region.
    /// </summary>
    private async void HandleOnJoinRoomFailed(short returnCode, string message)
    {
        CommonLog.Log($"LoadingGameSceneController HandleOnDisconnected count {_retryJoinRoomCount}");
        _retryJoinRoomCount++;
        if (MonoSingleton<NetworkAvailabilityHandler>.Instance.NetworkState == NetworkAvailabilityHandler.NetworkStateEnum.DISCONNECTED)
        {
            MonoSingleton<NetworkAvailabilityHandler>.Instance.HandleLostConnection(ConnectionLostCause.PhotonJoinRoomFailed, "Loading Game Scene");           
            return;
        }
         if(_retryJoinRoomCount > MAX_RETRY_RECONNECT)
        {
            MonoSingleton<NetworkAvailabilityHandler>.Instance.HandleLostConnection(ConnectionLostCause.PhotonJoinRoomFailed, "Loading Game Scene");
            return;
        }   
         if(MonoSingleton<PhotonManager>.Instance.IsConnectedAndReady)
         {
             await CreateOrJoinRoom(true);
         }
         else
         {
             await ConnectToRoomPhoton();
         }
    }

    /// <summary>
    /// Only server-side disconnect causes are retried; other causes under the limit are counted but
    /// trigger nothing here.
    /// </summary>
    private async void HandleOnDisconnected(DisconnectCause disconnectionCause)
    {
        
        CommonLog.Log($"LoadingGameSceneController HandleOnDisconnected count {_retryReconnectCount}");
        _retryReconnectCount++;
        if (MonoSingleton<NetworkAvailabilityHandler>.Instance.NetworkState == NetworkAvailabilityHandler.NetworkStateEnum.DISCONNECTED)
        {
            MonoSingleton<NetworkAvailabilityHandler>.Instance.HandleLostConnection(ConnectionLostCause.DisconnectPhoton,"Loading Game Scene");           
            return;
        }
        if(_retryReconnectCount > MAX_RETRY_RECONNECT)
        {
            MonoSingleton<NetworkAvailabilityHandler>.Instance.HandleLostConnection(ConnectionLostCause.DisconnectPhoton, "Loading Game Scene");
            return;
        }     
        if (disconnectionCause == DisconnectCause.DisconnectByServerReasonUnknown || disconnectionCause == DisconnectCause.DisconnectByServerLogic)
        {
            // After reconnecting, the player is marked ready again once assets are loaded; that
            // wait ends on destroy, not on the cancel token.
            await ConnectToRoomPhoton();
            await UniTask.WaitUntil(() => { return isLoadAssetsDone; }, PlayerLoopTiming.Update,
                this.GetCancellationTokenOnDestroy());

            ProcessPlayerReady();
        }
    }

    /// <summary>
    /// With rejoin set, ReJoinRoom is tried first, and a false result falls through to a normal
    /// join-or-create.
    /// </summary>
    protected async UniTask CreateOrJoinRoom(bool rejoin = false)
    {
        CommonLog.Log("CreateOrJoinRoom " + matchFoundDataAsset.RoomId + " - rejoin = " + rejoin);
        if (rejoin)
        {
            if (MonoSingleton<PhotonManager>.Instance.ReJoinRoom(matchFoundDataAsset.PhotonRoomId))
            {
                CommonLog.Log($"ReJoinRoom Success");
                return;
            }
        }

        // The room is named after PhotonRoomId, so matched players meet in the same hidden room;
        // the TTLs convert seconds to milliseconds, e.g. 60 gives 60000.
        EnterRoomParams enterRoomParams = new EnterRoomParams()
        {
            RoomName = matchFoundDataAsset.PhotonRoomId,
            RoomOptions = new RoomOptions()
            {
                MaxPlayers = 32,
                IsVisible = false,
                PublishUserId = true,
                PlayerTtl = PhotonServerSettings.Instance.PlayerTtlInSeconds * 1000,
                EmptyRoomTtl = PhotonServerSettings.Instance.EmptyRoomTtlInSeconds * 1000,
                CustomRoomProperties = new Hashtable()
                {
                    {"isStartGame", false},
                    {"isEndGame", false}
                }
            },
        };

        UnityEngine.Debug.LogError("CreateOrJoinRoom - " + enterRoomParams.RoomName);
        await MonoSingleton<PhotonManager>.Instance.JoinOrCreateRoom(enterRoomParams, cancelationTokenSource.Token);
    }

    [ContextMenu("ChooseNewGameData")]
    protected virtual GameData CheckAndChangeRound()
    {
        int realPlayerCount = matchFoundDataAsset.GetPlayerInRoomCount();
        var currentRound = matchFoundDataAsset.CurrentRound;
        currentRound = CheckSkipRound(currentRound, realPlayerCount);
        
        CommonLog.Log("CheckAndChangeRound " + currentRound);
        matchFoundDataAsset.CurrentRound = currentRound;
        GameDataModel newDataTemplate = matchFoundDataAsset.ListGameId[currentRound];
        GameData gameData = new GameData();
        gameData.gameId = newDataTemplate.mapId;
        gameData.difficulty = newDataTemplate.gameDifficulty;
        gameConfigs.TryGetMapConfigAssetRef(gameData.gameId, out gameData.mapAssetRef);
        return gameData;
    }

    /// <summary>
    /// Moves forward to the first round whose cap range holds the real player count; e.g. caps
    /// [32,16,8,4], round 0 and 10 players: 10 is not above 16, then 10 &lt;= 16 and 10 &gt; 8, so
    /// round 1 is returned.
    /// </summary>
    public int CheckSkipRound(int currentRound, int realPlayer)
    {
        CommonLog.Log("CheckSkipRound " + currentRound + "_" + realPlayer);
        // A cached full game for this match keeps the current round.
        if (MonoSingleton<NewAdminManager>.Instance.CachedFullGameForCurrentmatch)
        {
            CommonLog.Log($"CheckSkipRound 0");
            return currentRound;
        }
        var listMaxPlayer = matchFoundDataAsset.ListMaxPlayerPerRound;
        // The last round has no later round to skip to.
        if (currentRound == listMaxPlayer.Count - 1)
        {
            return currentRound;
        }
        
        //Player rời khỏi phòng hoặc bị kick, quá trễ, ...
        if (realPlayer > listMaxPlayer[currentRound])
        {
            return currentRound;
        }
        
        // The loop starts at currentRound, so a round is never moved backwards; with caps
        // [32,16,8,4] and 3 players no range matches and the last index, 3, is returned.
        for(int i = currentRound; i < listMaxPlayer.Count; i++)
        {
            var nextIndex = i + 1;
            //Game hiện tại là cuối cùng thì trả về i
            if (nextIndex >= listMaxPlayer.Count)
            {
                return i;
            }
    
            //Số lượng trả trong khoảng của game hiện tại. Check bỏ round.
            if(realPlayer <= listMaxPlayer[i] && realPlayer > listMaxPlayer[nextIndex] )
            {
                return i;
            }
        }
        return currentRound;
    }
    /// <summary>
    /// async void and not awaited by its caller; loading ends in either an immediate start when
    /// offline or ProcessPlayerReady.
    /// </summary>
    protected async void HandleProcessGameData(GameData data)
    {
        try
        {
            CommonLog.Log("HandleReceiveGameDataFromServer");
            gameData = data;

            mapAsset = await gameData.mapAssetRef.LoadAssetAsync<MapAsset>().ToUniTask();
            CommonLog.Log("HandleProcessGameData DONE mapAsset");
            await ingameResourceManager.PreloadIngameBundle(mapAsset, matchFoundDataAsset.PeopleInRoom,
                cancelationTokenSource.Token);
            TrackEventStep(2);
            CommonLog.Log("HandleProcessGameData DONE PreloadIngameBundle");
            if (!isPlayingAnimShowMapComplete)
            {
                // This wait uses a fresh token, so a cancel cannot interrupt it; the cancel check
                // that follows handles that case.
                await UniTask.WaitUntil(() => { return isPlayingAnimShowMapComplete; }, PlayerLoopTiming.Update,
                    new CancellationToken());
            }

            CommonLog.Log("HandleProcessGameData DONE isPlayingAnimShowMapComplete");
            TrackEventStep(3);
            if (cancelationTokenSource.IsCancellationRequested)
            {
                HandleCancel();
                return;
            }

            var newSceneLoadProcess = PreInstantiateSceneIngame(mapAsset);


            await UniTask.WhenAll(newSceneLoadProcess);
            CommonLog.Log("HandleProcessGameData DONE PreInstantiateSceneIngame");
            // Set only after the map scene has loaded, which releases HandleEventStartGame and the
            // reconnect path.
            isLoadAssetsDone = true;
            TrackEventStep(4);
            if (MonoSingleton<PhotonManager>.Instance.IsOfflineMode)
            {
                TrackEventStep(5);
                // Offline mode has no master client or Photon event, so the start handler is
                // called directly with no data.
                HandleEventStartGame(null);
            }
            else
            {
                TrackEventStep(5);
                ProcessPlayerReady();
            }
        }
        catch (OperationCanceledException e)
        {
            CommonLog.Log("HandleProcessGameData canceled");
            HandleCancel();
        }
    }

    /// <summary>
    /// Loads the map scene additively and makes it the active scene when it is found by name, so
    /// objects created afterwards go into it.
    /// </summary>
    private async UniTask PreInstantiateSceneIngame(MapAsset mapAsset)
    {
        var map = mapAsset.Settings;
        string newSceneName = map.Scene;
        CommonLog.Log("PreInstanctiateSceneIngame step 1");
        await AddressablesManager.LoadSceneAsync(map.Scene, LoadSceneMode.Additive, activateOnLoad: true, priority: 100);


        Scene newScene = SceneManager.GetSceneByName(newSceneName);
        if (newScene.IsValid())
        {
            SceneManager.SetActiveScene(newScene);
        }

        CommonLog.Log("PreInstanctiateSceneIngame new scene addressable loaded");
    }


    /// <summary>
    /// Marks the local player ready, has the master begin waiting to raise StartGame, then reads
    /// the room's isStartGame property: true starts at once, while false or missing waits for the
    /// event.
    /// </summary>
    private void ProcessPlayerReady()
    {
        MonoSingleton<PhotonManager>.Instance.CallReadyForLocalPlayer();
        CommonLog.Log("RaisePhotonEvent Ready " + mainPlayerDataAsset.UserId);
        if(MonoSingleton<PhotonManager>.Instance.LocalPlayer.IsMasterClient)
        {
            WaitToCallStartGame();
        }
        if (!MonoSingleton<PhotonManager>.Instance.TryGetRoomProperty("isStartGame", out var startGame))
        {
            isWaitingStartGameEvent = true;
            return;
        }

        if ((bool)startGame)
        {
            HandleEventStartGame(null);
            return;
        }
        isWaitingStartGameEvent = true;
    }

    /// <summary>
    /// Logs the time since the previous step, e.g. a step at 1500 ms after one at 1000 ms reports
    /// 500, then moves the mark forward.
    /// </summary>
    protected void TrackEventStep(int step, bool success = true, string errorMsg = "")
    {
        double currTimestamp = Utils.GetTimestampMillisecond();
        _thetanAnalyticAsset.LogEventLoadingStepN(loadingName, step, success, errorMsg,
            currTimestamp - timeCurrentStep, timeStartLoading);
        timeCurrentStep = currTimestamp;
    }
    /// <summary>
    /// The deadline is measured in Time.time, e.g. at 12 s with TimeOut 5 the event is raised by
    /// about 17 s even if not all users are ready.
    /// </summary>
    private async void WaitToCallStartGame()
    {
        var timeOut = Time.time + TimeOut;
        try
        {
            await UniTask.WaitUntil(() => matchFoundDataAsset.CheckEnoughUserReady() || timeOut < Time.time,
                PlayerLoopTiming.Update, this.cancelationTokenSource.Token);

            // ReceiverGroup.All includes the sender, so the master handles its own StartGame
            // through the same subscription.
            MonoSingleton<PhotonManager>.Instance.RaisePhotonEvent(PhotonManager.PhotonEventCode.StartGame, null,
                new RaiseEventOptions()
                {
                    Receivers = ReceiverGroup.All,
                }, SendOptions.SendReliable);
            isWaitingStartGameEvent = true;
        }
        catch (OperationCanceledException e)
        {
            HandleCancel();
        }
    }

    /// <summary>
    /// Step 6 is logged before the gameStarted check, so a repeated StartGame logs it again.
    /// </summary>
    protected virtual async void HandleEventStartGame(object data)
    {
        try
        {
            TrackEventStep(6);
            if(!isPlayingAnimShowMapComplete)
                await UniTask.WaitUntil(() => isPlayingAnimShowMapComplete, PlayerLoopTiming.Update, new CancellationToken());
            CommonLog.Log("HandleEventStartGame");
            if (gameStarted)
            {
                return;
            }

            // Set before awaiting the assets, so a second event that arrives during the wait
            // returns early.
            gameStarted = true;
            await UniTask.WaitUntil(() => { return isLoadAssetsDone; }, PlayerLoopTiming.Update,
                cancelationTokenSource.Token);
            
            if (cancelationTokenSource.IsCancellationRequested)
            {
                HandleCancel();
                return;
            }
            
            matchFoundDataAsset.ResetReadyState();
            
            StartQuantumGame(mapAsset);
            
            cancelWatchGameCommander.UnsubcriceCancelListener(this);
            // Releases this controller's reference to the map asset once the game is running.
            gameData.mapAssetRef.ReleaseAsset();
        }
        catch (OperationCanceledException e)
        {
            CommonLog.Log("HandleEventStartGame canceled");
            TrackEventStep(6, false, e.StackTrace);
            HandleCancel();
        }
        catch (Exception e)
        {
            AdminLog.Log("HandleEventStartGame ex = " + e.StackTrace);
            TrackEventStep(6, false, e.StackTrace);
        }
    }


    /// <summary>
    /// Out-of-range rounds are clamped after logging, e.g. round 5 with four caps uses index 3.
    /// </summary>
    private int CalculateMaxPlayerThisRound(int round)
    {
        if (round < 0 || round >= matchFoundDataAsset.ListMaxPlayerPerRound.Count)
        {
            CommonLog.LogError("CalculateMaxPlayerThisRound current round out of bound with round number = " + round);
            round = Mathf.Clamp(round, 0, matchFoundDataAsset.ListMaxPlayerPerRound.Count - 1);
        }

        return matchFoundDataAsset.ListMaxPlayerPerRound[round];
    }

    protected virtual void StartQuantumGame(MapAsset map)
    {
        // The byte round trip copies the container's config, so the edits below do not change the
        // shared container.
        RuntimeConfig runtimeConfig = runtimeConfigContainer != null
            ? RuntimeConfig.FromByteArray(RuntimeConfig.ToByteArray(runtimeConfigContainer.Config))
            : new RuntimeConfig();

        runtimeConfig.Seed = Utils.GetTimestampSecond();
        runtimeConfig.Map.Id = map.Settings.Guid;
        runtimeConfig.playerCount = MonoSingleton<PhotonManager>.Instance.IsOfflineMode
            ? 1
            : MonoSingleton<PhotonManager>.Instance.CurrentRoom.PlayerCount;
        runtimeConfig.gameDifficulty = gameData.difficulty;
        runtimeConfig.characterConfigAssetRef = map.characterConfig;
        runtimeConfig.systemConfig = map.systemConfig.Settings;
        runtimeConfig.currentRound = matchFoundDataAsset.CurrentRound;
        runtimeConfig.maxPlayerThisRound = CalculateMaxPlayerThisRound(matchFoundDataAsset.CurrentRound);
        runtimeConfig.listPlayerData = GetListPlayerThisRound();
        CommonLog.Log("Macth Id: " + runtimeConfig.Map.Id + " | Difficult: " + runtimeConfig.gameDifficulty);
        CommonLog.Log("Runtime Config size = " + RuntimeConfig.ToByteArray(runtimeConfig).Length);
        CommonLog.Log("Runtime Config data " + JsonConvert.SerializeObject(runtimeConfig));
       
        CommonLog.Log("mine user id " + mainPlayerDataAsset.UserId);
        var userData = matchFoundDataAsset.PeopleInRoom.Find(x =>
        {
            CommonLog.Log(x.playerData.userId + "_" +x.playerInRoomType) ;
            return x.playerData.userId == mainPlayerDataAsset.UserId;
        });
        // A local user listed as Spectator starts in Spectating mode when online; offline mode
        // always runs Local.
        bool rejoin = userData.playerInRoomType == PlayerInRoomType.Spectator;
        var deterministicGameMode = DeterministicGameMode.Local;
        if (!MonoSingleton<PhotonManager>.Instance.IsOfflineMode)
        {
            deterministicGameMode = rejoin ? DeterministicGameMode.Spectating : DeterministicGameMode.Multiplayer;
        }
        
        // The config is cached before starting, for use on reconnect.
        reconnectInfo.SaveCachedRuntimeConfig(runtimeConfig);
        MonoSingleton<PhotonManager>.Instance.StartQuantumGame(
            map.Settings.Guid,
            runtimeConfig,
           deterministicGameMode, 
            null);
        
        TrackEventStep(7);
    }

    /// <summary>
    /// Only entries of type Player are included, so spectators get no player slot.
    /// </summary>
    private PlayerData[] GetListPlayerThisRound()
    {
        var listPlayerData = new List<PlayerData>();
        foreach (var player in matchFoundDataAsset.PeopleInRoom)
        {
            if (player.playerInRoomType != PlayerInRoomType.Player) continue;


            var playerSkinInfo = skinConfig.GetSkinInfo(player.SkinIdUsing);
            // A skinId of -1 from GetSkinInfo falls back to skin 0.
            if (playerSkinInfo.skinId == -1)
            {
                playerSkinInfo = skinConfig.GetSkinInfo(0);
            }


            listPlayerData.Add(new PlayerData()
            {
                UserId = player.UserId,
                Skin = playerSkinInfo.Skin,
                IsPlayer = player.playerType == PlayerType.Human,
                BrainLevel = player.brainLevel
            });
        }

        return listPlayerData.ToArray();
    }

    /// <summary>
    /// A client that becomes master starts its own wait to raise StartGame.
    /// </summary>
    public void OnMasterClientSwitched(Player newMasterClient)
    {
        if (MonoSingleton<PhotonManager>.Instance.LocalPlayer == newMasterClient)
        {
            WaitToCallStartGame();
        }
    }

    /// <summary>
    /// Releases the map reference only when it has finished loading and is still valid, so repeated
    /// cancels release it at most once; clearing isCanceling lets IsDoneCancel report true.
    /// </summary>
    protected void HandleCancel()
    {
        if(gameData != null && gameData.mapAssetRef.IsDone && gameData.mapAssetRef.IsValid())
        {
            CommonLog.Log("LoadingGameSceneController release mapAssetRef");
            gameData.mapAssetRef.ReleaseAsset();
        }
        isCanceling = false;
    }
    /// <summary>
    /// Cancels every step waiting on the token; if only the StartGame event is pending, cleanup
    /// runs now.
    /// </summary>
    public void InvokeCancelCommand(bool forceDisconnect = true)
    {
        isCanceling = true;
        cancelationTokenSource.Cancel();
        if(isWaitingStartGameEvent)
        {
            HandleCancel();
        }
    }

    public bool IsDoneCancel()
    {
        return !isCanceling;
    }

    /// <summary>
    /// Releases every wait on isPlayingAnimShowMapComplete.
    /// </summary>
    public void PlayShowMapAnimComplete()
    {
        isPlayingAnimShowMapComplete = true;
    }
    public virtual void UnloadOldScene()
    {
        RealUnloadOldScene(Constant.SCENE_LOADING_GAME);
    }

    /// <summary>
    /// Makes the named scene active and then unloads whichever scene was active when this was
    /// called.
    /// </summary>
    protected void RealUnloadOldScene(string sceneToLoad)
    {
        Scene currentScene = SceneManager.GetActiveScene();
        SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneToLoad));
        AddressablesManager.UnloadSceneAsync(currentScene.name, true);
    }
}
