/*
 * Builds analytics event payloads from the player, ranking, minion, match and lobby data assets
 * and sends them to a backend analytics API as signed requests. Most public Log methods clear the
 * shared _dataLog dictionary, fill it with that event's keys and pass it to LogEvent along with a
 * destination type. Only the Back_End_Only and Hybrid destinations reach LogAnalyticPC. LogEvent
 * waits until Init has set _isInitSuccess, copying the dictionary first so that later calls
 * reusing _dataLog cannot change a waiting event. LogAnalyticPC turns every value into an
 * invariant-culture string, hashes the timestamp plus those strings with HASH_KEY, and hands
 * failed requests to the PC cache asset.
 */
#define ALL_LOG

using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using Newtonsoft.Json;
using UnityEngine;
using Quarito;
using Quarito.Internal;
using Quarito.ThetaAnalyticAPI;
using Quarito.ThetaDataAPI;
using Debug = UnityEngine.Debug;
using static ThetanAnalyticAsset;


/// <summary>
/// The asset is created from the editor menu, and its serialized data-asset references are wired in
/// the inspector. Every Log method reads from those references, so each of them must be assigned
/// for payload building to succeed.
/// </summary>
[CreateAssetMenu(fileName = "ThetanAnalyticAsset", menuName = "ScriptableObject/Firebase/ThetanAnalyticAsset")]
public class ThetanAnalyticAsset : ScriptableObject
{
    #region Constant_

    /// <summary>
    /// Format arguments are the event name, the base exception and the stack trace. Every Log
    /// method's catch block uses it to write the console error before reporting the failure again
    /// through LogDebugAnalytic.
    /// </summary>
    private const string LOG_DEBUG_FAIL = "{0} is error: {1}\n{2}";

    /// <summary>
    /// Public format strings used by LogAnalyticPC's success and error callbacks. The fail format
    /// takes the event name and the error code cast to WSErrorCode.
    /// </summary>
    public const string LOG_EVENT_SUCCESS    = "Log event success - {0}";
    public const string LOG_EVENT_FAIL       = "Log event fail {0}\n{1}";

    //event name
    /// <summary>
    /// dispatch when login success
    /// </summary>
    private const string LOGIN_EVENT_NAME = "tr_login_success_firebase";
    /// <summary>
    /// dispatch when finding battle
    /// </summary>
    private const string FIND_BATTLE_EVENT_NAME = "tr_find_battle";
    /// <summary>
    /// Event-name constants are passed straight to LogEvent as the event name. The parameter-key
    /// constants further down become the dictionary keys, and those keys are sent unchanged as the
    /// param keys of the request.
    /// </summary>
    private const string CANCEL_BATTLE_SUCCESS_EVENT_NAME = "tr_cancel_battle_success";
    private const string WAITING_ROOM_START = "tr_waiting_room_start";
    private const string WAITING_ROOM_END = "tr_waiting_room_end";
    /// <summary>
    /// when find battle, server fn retry multiple times
    /// </summary>
    private const string CONNECTION_LOST = "tr_connection_lost";
    /// <summary>
    /// Sent only by LogConnectionLost, as a second event that reuses the same payload with the user
    /// id appended.
    /// </summary>
    private const string CONNECTION_LOST_FIREBASE = "tr_connection_lost_firebase";
    /// <summary>
    /// Sent by LogFindMatchError, with the FindMatchErrorCode value under the error_code key.
    /// </summary>
    private const string FINDMATCH_ERROR = "tr_find_match_error";
    /// <summary>
    /// dispatch when start game
    /// </summary>
    private const string TUTORIAL_START = "ob_start_battle_1";
    /// <summary>
    /// LogTutorialPhaseObstacleRacing picks one of these four names by section index 1 to 4.
    /// </summary>
    private const string TUTORIAL_OR_PASS1 = "ob_section_1_round_1";
    private const string TUTORIAL_OR_PASS2 = "ob_section_2_round_1";
    private const string TUTORIAL_OR_PASS3 = "ob_section_3_round_1";
    private const string TUTORIAL_OR_PASS4 = "ob_section_4_round_1";
    private const string TUTORIAL_END = "ob_end_battle_1";
    private const string START_GAME_EVENT_NAME = "tr_start_battle";
    /// <summary>
    /// Each round-end name belongs to one LogRoundEnd method, and all of them are sent to the
    /// backend only.
    /// </summary>
    private const string ROUND_END_OBSTACLERACING = "tr_round_end_obstacleracing";
    private const string ROUND_END_HOTPOTATO = "tr_round_end_hotpotato";
    private const string ROUND_END_LASERDANCE = "tr_round_end_laserdance";
    private const string ROUND_END_TILEFALL = "tr_round_end_tilefall";
    private const string ROUND_END_GREENRED = "tr_round_end_greenlightredlight";
    /// <summary>
    /// only 2 battle count: none and 1. For user track
    /// </summary>
    private const string QUIT_GAME_EVENT = "tr_quit_game";
    /// <summary>
    /// event for measure series firebase
    /// </summary>
    private const string BATTLE_END_N = "tr_battle_end_{0}";
    /// <summary>
    /// Filled by LogEventLoadingStepN with the loading type and step number, for example
    /// "tr_loading_gameround0_step_100".
    /// </summary>
    private const string LOADING_X_STEP_N = "tr_loading_{0}_step_{1}";
    private const string USERID = "user_id";
    private const string BATTLE_NUMBER_KEY = "battle_number";
    private const string DEVICE_ID = "device_id";
    private const string GAME_VERSION = "game_version";
    private const string CURRENT_TROPHY = "current_trophy";
    private const string EMAIL = "email";
    private const string WALLET_ADDRESS = "wallet_address";
    private const string USER_RANK = "user_rank";

    // value for log debug
    private const string LOG_ANALYTIC_TYPE = "type";
    private const string FUNCTION = "function";
    private const string CLASS_NAME = "class_name";
    private const string FEATURE = "feature";
    private const string LOG = "log";
    private const string PREV_EVENT = "pre_event";
    private const string TIME_CURRENT = "time_cur";

    ///Other
    private const string NUMBER_NFT = "number_nft_hero";
    //For main player
    private const string NUMBER_NON_NFT = "number_none_nft_hero";
    /// <summary>
    /// The key constants from here on are shared across events. The same string can appear under
    /// two constant names, for example PHASE_END and PHASE_END_GLRL, or LOG_ANALYTIC_TYPE and TYPE,
    /// because each is used in a different event's dictionary.
    /// </summary>
    private const string DEVICE_OPERATING_SYSTEM = "device_operating_system";
    private const string HERO_ID = "hero_id";
    private const string HERO_SKIN_ID = "hero_skin_id";
    private const string PING = "ping";
    private const string TIME_MATCHING = "time_matching";
    private const string IS_PRESS_CANCEL = "is_press_cancel";
    private const string WIN_STREAK = "win_streak";
    private const string BATTLE_FREQ = "battle_frequency";
    private const string REGION = "region";
    private const string HERO_NFT_TOKEN = "hero_token";
    private const string SOURCE = "source";
    private const string COUNT_NUMBER = "count_number";
    private const string TYPE = "type";
    private const string PLAYER_STATUS = "player_status";
    private const string SCREEN = "screen";
    private const string ERROR_CODE = "error_code";
    private const string IN_GAME_MODE = "in_game_mode";
    private const string BATTLE_ID = "battle_id";
    private const string REAL_USER = "real_user";
    private const string NUMBER_BOT = "number_bot";
    private const string TROPHY_SEARCH = "trophy_search";
    private const string ROUND_RESULT = "round_result";
    private const string ROUND_NUMBER = "round_number";
    private const string TIME_PASS_SECTION = "time_pass_section";
    private const string DEATH_NUM = "death_num";
    private const string MAP_ID = "map_id";
    private const string DIFFICULT_LEVEL = "difficult_level";
    private const string NUMBER_PLAYER = "number_player";
    private const string GTHG= "gthg";
    private const string GTHC= "gthc";
    private const string DESCRIPTION = "description";
    private const string LOBBY_ID = "lobby_id";
    private const string SOURCE_IN = "source_in";
    private const string SOURCE_OUT = "source_out";
    private const string RELATIONSHIP_SCORE = "relationship_score";
    private const string LOBBY_TIMES = "lobby_times";
    private const string SOCIAL_INTERACT_FORMAT = "social_interact_{0}";
    private const string ERROR_DETAIL = "error_details";
    private const string IS_SHOW_POPUP = "is_show_popup";
    private const string IS_LOADING_SUCCESS = "is_success";
    private const string LOADING_TIME = "time_loading";
    private const string LOADING_ID = "loading_id";
    /// <summary>
    /// Filled with the loading type, device id and loading start time to build the loading_id value
    /// in LogEventLoadingStepN.
    /// </summary>
    private const string LOADING_ID_VALUE = "ld_{0}_{1}_{2}";
    private const string DEVICE_RAM = "device_ram";
    private const string STAR_COLLECTED = "stars_collected";
    private const string PHASE_END = "phase_end";
    private const string NUMBER_BOMB_KEPT = "number_bomb_kept";
    private const string NUMBER_BOMB_BY_SPAWN = "number_bomb_by_spawn";
    private const string BOMB_COUNTDOWN = "bomb_countdown";
    private const string PHASE_TIME = "phase_time";
    private const string PHASE_DELAY = "phase_delay";
    private const string PASS_TIME = "pass_time";
    private const string FINISH = "finish";
    private const string PHASE = "phase";
    private const string ROUND_TIME = "round_time";
    private const string DEAD_TYPE = "dead_type";
    private const string BOMB_HIT_TIMES = "bomb_hit_times";
    private const string FALL_TIMES = "fall_times";
    private const string END_POSITION = "end_position";
    private const string MAX_POSITION = "max_position";
    private const string FINISH_ROUND_DURATION = "finish_round_duration";
    private const string PHASE_END_GLRL = "phase_end";
    private const string TURN_END = "turn_end";
    private const string IS_KNOCK_OUT = "is_knock_out";
    private const string ROUND_TIME_GLRL = "round_time";

    /// <summary>
    /// Sent both as the device_operating_system param and as the deviceOS field of every backend
    /// request built by LogAnalyticPC.
    /// </summary>
    private const string PLATFORM_USING_VALUE = "PC";

    /// <summary>
    /// Placeholder stored for numeric fields that these methods do not measure, such as ping, gthg,
    /// gthc and battle_frequency.
    /// </summary>
    const int NO_VALUE_NUMERIC = -1;
    /// <summary>
    /// Placeholder for string fields that are not measured, such as region. LogAnalyticPC also
    /// substitutes it for any null value.
    /// </summary>
    const string NO_VALUE_OBJ = "";

    /// <summary>
    /// Chooses where LogEvent sends an event. Only Back_End_Only and Hybrid set willLogBackend, so
    /// Firebase_Only events skip the LogAnalyticPC request.
    /// </summary>
    private enum EventDestinationType
    {
        Back_End_Only = 1, //Write to thetan analytic
        Hybrid = 2,//Write to both firebase and thetan analytic
        Firebase_Only = 3,//Write to firebase analytic
    }
    
    /// <summary>
    /// LogDebugAnalytic casts this to int and sends it under the "type" key. The catch blocks in
    /// this class always pass EXCEPTION, which is sent as 4.
    /// </summary>
    public enum LogAnalyticType
    {
        NONE = 0,
        LOG = 1,
        ERROR = 2,
        EXCEPTION = 4,
    }

    /// <summary>
    /// Passed to LogFindMatchError and stored in the dictionary as the enum itself. When the
    /// request is built, Convert.ToString turns it into its member name, for example
    /// "NotConnectedToWebSocket".
    /// </summary>
    public enum FindMatchErrorCode
    {
        Unknowned = 0,//so we can by pass log connection lost using this error
        NotConnectedToWebSocket = 1,
        LostConnectionWhenFindingBattle = 3
    }
    #endregion

    #region Header_

    /// <summary>
    /// Receives every request model whose backend call reports an error. Init loads its local data
    /// before any queued event is sent.
    /// </summary>
    [SerializeField]
    ThetanAnalyticCachePC _thetanAnalyticCachePC;

    [SerializeField] DeviceDataAsset _deviceDataAsset;
    [SerializeField] PlayerDataAsset _mainPlayerDataAsset;
    [SerializeField] UserRankingRewardDataAsset _userRankingRewardDataAsset;
    [SerializeField] RankingRewardDataAsset _rankingRewardDataAsset;
    [SerializeField] MinionDataAsset _minionDataAsset;
    [SerializeField] MatchFoundDataAsset _matchFoundDataAsset;
    [SerializeField] LobbyDataAsset _lobbyDataAsset;
    [SerializeField] GameConfigs _gameConfig;

    /// <summary>
    /// Stays false until Init runs. While it is false, LogEvent parks each event on
    /// UniTask.WaitUntil(IsInitSuccess).
    /// </summary>
    private bool _isInitSuccess;
    /// <summary>
    /// Incremented on every LogConnectionLost call, before its try block, so the count also
    /// includes calls whose logging later fails. Nothing in this class resets it.
    /// </summary>
    private int _countConnectionLost;
    /// <summary>
    /// Passed as the key to ThetaDataAPI.Hash when the thetan signature of each backend request is
    /// computed.
    /// </summary>
    private const string HASH_KEY = "<HASH_KEY>";

    /// <summary>
    /// Order matters here: the cache's local data is loaded first, and only then is the flag set
    /// that releases events waiting in LogEvent.
    /// </summary>
    public void Init()
    {
        CommonLog.Log("Thetan Analytic Manager Initialized");
        _thetanAnalyticCachePC.CheckAndLoadDataLocal();
        _isInitSuccess = true;
    }
    #endregion
    
    #region private attribute
    /// <summary>
    /// Records the name of the last event that LogEvent processed, and is "NONE" before the first
    /// one. LogConnectionLost and LogDebugAnalytic send it as pre_event to show what happened just
    /// before.
    /// </summary>
    private string _prevEvent = "NONE";
    /// <summary>
    /// A single scratch dictionary shared by all Log methods and cleared at the start of each.
    /// Reuse is safe because LogEvent either copies it before awaiting or, once initialised, lets
    /// LogAnalyticPC read every entry synchronously before returning.
    /// </summary>
    private Dictionary<string, object> _dataLog = new();
    #endregion
    
    #region Log function

    /// <summary>
    /// Runs as async void, so callers cannot await it. Any exception, including one raised after an
    /// await, is handled by the method's own catch block.
    /// </summary>
    public async void LogLoginSuccess()
    {
        // Thetan Analytics
        var eventName = LOGIN_EVENT_NAME;
        // The four assets are awaited one after another, each only if it has not already finished
        // loading. The payload is built only after all four report done, because the rank, trophy
        // and hero counts below come from them.
        try
        {
            // wait for data is loaded
            if (!_mainPlayerDataAsset.IsDoneLoadData()) await UniTask.WaitUntil(_mainPlayerDataAsset.IsDoneLoadData);
            if (!_userRankingRewardDataAsset.IsDoneLoadData()) await UniTask.WaitUntil(_userRankingRewardDataAsset.IsDoneLoadData);
            if (!_rankingRewardDataAsset.IsDoneLoadData()) await UniTask.WaitUntil(_rankingRewardDataAsset.IsDoneLoadData);
            if(!_minionDataAsset.IsDoneLoadData()) await UniTask.WaitUntil(_minionDataAsset.IsDoneLoadData);

            // Firebase default params
            SetUserIdFirebaseAnalytic();
    
            // Thetan analytics
            _dataLog.Clear();
            int currTrophy = _userRankingRewardDataAsset.CurUserTrophy;
            // The rank label comes from the milestone that the current trophy count has passed,
            // looked up in the ranking reward asset.
            _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(currTrophy, out var latestMileStonePass);
            int noNonNFT, noNFT;
            // Fills both counts through out parameters. The boolean result is not checked, so
            // whatever values the call leaves are sent as they are.
            _minionDataAsset.TryCountNFTAndNonNFT(out noNFT, out noNonNFT);
            _dataLog.Add(USERID, _mainPlayerDataAsset.UserId);//required
            _dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);//required
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(CURRENT_TROPHY, currTrophy);//required
            _dataLog.Add(USER_RANK, latestMileStonePass.GetFullNameForInfoOnly());
            _dataLog.Add(NUMBER_NON_NFT, noNonNFT);
            _dataLog.Add(NUMBER_NFT, noNFT);
            // GTHG and GTHC are always sent with the numeric placeholder in this event.
            _dataLog.Add(GTHG, NO_VALUE_NUMERIC);
            _dataLog.Add(GTHC, NO_VALUE_NUMERIC);
            _dataLog.Add(EMAIL, _mainPlayerDataAsset.Email);
            _dataLog.Add(WALLET_ADDRESS, _mainPlayerDataAsset.WalletAddress);
            _dataLog.Add(DEVICE_RAM, SystemInfo.systemMemorySize);
            
            // Serializes the payload so the full login event appears in the console before it is
            // sent.
            CommonLog.Log("AnalyticLog Login Success : " + JsonConvert.SerializeObject(_dataLog));

            //Quarito
            LogEvent(eventName, _dataLog, EventDestinationType.Hybrid);
        }
        catch (Exception e)
        {
            // The catch block pattern repeats in every Log method. It writes a console error, then
            // sends a LogDebug event with the event name as function, class and feature, and the
            // stack trace as the log text.
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }
    
    /// <summary>
    /// dispatch when finding battle
    /// if can't find battle, dispatch connection_lost
    /// </summary>
    public void LogFindBattle()//For main player
    {
        // Sent to the backend only. The ping is the placeholder because no value is measured here.
        var eventName = FIND_BATTLE_EVENT_NAME;
        try
        {
            _dataLog.Clear();
            int currTrophy = _userRankingRewardDataAsset.CurUserTrophy;
            _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy( currTrophy,out var latestMileStonePass);
            _dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);
            _dataLog.Add(CURRENT_TROPHY, currTrophy);
            _dataLog.Add(USER_RANK, latestMileStonePass.GetFullNameForInfoOnly());
            _dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);//required
            _dataLog.Add(HERO_ID, _mainPlayerDataAsset.GetSelectedMinionId());
            _dataLog.Add(HERO_SKIN_ID, _mainPlayerDataAsset.GetSelectedMinionSkinId());
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(PING, NO_VALUE_NUMERIC);

            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// dispatch when finding battle, player cancel finding battle or matching success
    /// </summary>
    public void LogCancelBattleSuccess(bool isPressCancel)
    {
        // Records how long matchmaking ran, and whether it ended because the player pressed cancel
        // or because a match was found.
        var eventName = CANCEL_BATTLE_SUCCESS_EVENT_NAME;
        try
        {
            _dataLog.Clear();
            int currTrophy = _userRankingRewardDataAsset.CurUserTrophy;
            // Unlike LogFindBattle, the rank here comes from the user ranking asset's own latest
            // milestone rather than a lookup by trophy count.
            _userRankingRewardDataAsset.GetLatestPassedMileStone(out var latestMileStonePass);
            // Matching time is the current timestamp minus the start-of-search timestamp. For
            // example, a search started at 970 and cancelled at 1000 gives 30.
            _dataLog.Add(TIME_MATCHING, Quarito.Utils.GetTimestampSecond() - _matchFoundDataAsset.StartFindMatchTimeStamp);
            _dataLog.Add(IS_PRESS_CANCEL, isPressCancel);//required
            _dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);
            _dataLog.Add(CURRENT_TROPHY, currTrophy);
            _dataLog.Add(USER_RANK, latestMileStonePass.GetFullNameForInfoOnly());
            _dataLog.Add(WIN_STREAK, _mainPlayerDataAsset.BattleStats.streak);
            _dataLog.Add(HERO_ID, _mainPlayerDataAsset.GetSelectedMinionId());
            var nftToken = _mainPlayerDataAsset.GetSelectedMinionNFTToken();
            // An empty token is stored as null. LogAnalyticPC later replaces every null with
            // NO_VALUE_OBJ.
            if (string.IsNullOrEmpty(nftToken))
            {
                _dataLog.Add(HERO_NFT_TOKEN, null);
            }
            else
            {
                _dataLog.Add(HERO_NFT_TOKEN, nftToken);
            }
            _dataLog.Add(HERO_SKIN_ID, _mainPlayerDataAsset.GetSelectedMinionSkinId());
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(REGION, NO_VALUE_OBJ);
            _dataLog.Add(BATTLE_FREQ, NO_VALUE_NUMERIC);
            _dataLog.Add(PING, NO_VALUE_NUMERIC);

            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// - Login
    /// - Pre-game
    /// - Game 
    /// </summary>
    public void LogConnectionLost(string reason, string screen, string description, string errorDetail = "", bool isShowPopup = true)//For main player
    {
        var eventName = CONNECTION_LOST;
        // Incremented before the try block, so the count_number sent in the payload already
        // includes this call. For example, the third connection loss sends 3.
        _countConnectionLost += 1;
        try
        {
            // Callers may pass a null or empty screen, in which case it is derived from the main
            // player's status.
            if (string.IsNullOrEmpty(screen))
            {
                screen = GetCurrentUserScreen();
            }
            
            _dataLog.Clear();
            _dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);//required
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);
            _dataLog.Add(DEVICE_ID, _deviceDataAsset.DeviceId);
            _dataLog.Add(PING, NO_VALUE_NUMERIC);
            _dataLog.Add(SOURCE, reason);
            _dataLog.Add(COUNT_NUMBER, _countConnectionLost);
            // The type is always 0 here, so it differs from the integer LogAnalyticType values
            // sent in debug events.
            _dataLog.Add(TYPE, 0);
            _dataLog.Add(PLAYER_STATUS, PlayerDataAsset.MainPlayerStatus);
            // Seconds since startup, truncated to an int, taken from Unity's Time.time.
            _dataLog.Add(TIME_CURRENT, (int)Time.time);
            _dataLog.Add(PREV_EVENT, _prevEvent);
            _dataLog.Add(SCREEN, screen);
            // The description and error detail both pass through HandleStrFirebaseValue before
            // they are stored.
            _dataLog.Add(DESCRIPTION, description.HandleStrFirebaseValue());
            _dataLog.Add(ERROR_DETAIL, errorDetail.HandleStrFirebaseValue());
            _dataLog.Add(IS_SHOW_POPUP, isShowPopup);

            // only log back-end
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);

            //Only firebase, backend already tracked with ip address
            _dataLog.Add(USERID, _mainPlayerDataAsset.UserId);
            // The second event reuses the same dictionary plus the user id, under the
            // Firebase-only name.
            LogEvent(CONNECTION_LOST_FIREBASE, _dataLog, EventDestinationType.Firebase_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// - Waiting
    /// - Prepare game
    /// - Findmatch
    /// </summary>
    private string GetCurrentUserScreen()
    {
        // Online, InParty and FindMatch all map to the home scene name. Any status not listed
        // falls through to "Unknown".
        switch (PlayerDataAsset.MainPlayerStatus)
        {
            case PlayerStatus.Online:
            case PlayerStatus.InParty:
            case PlayerStatus.FindMatch:
                return Constant.SCENE_HOME;
            case PlayerStatus.Offline:
                return "Offline";
            case PlayerStatus.PreInGame:
                return Constant.SCENE_LOADING_GAME;
            default:
                return "Unknown";
        }
    }
    
    /// <summary>
    /// only cover connection lost when find battle
    /// </summary>
    public void LogFindMatchError(FindMatchErrorCode errorCode)
    {
        var eventName = FINDMATCH_ERROR;
        try
        {
            _dataLog.Clear();
            _dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);//required
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);
            _dataLog.Add(PING, NO_VALUE_NUMERIC);
            // The enum is stored as the value and becomes its member name when the request is
            // built. For example, LostConnectionWhenFindingBattle is sent as that text rather than
            // as 3.
            _dataLog.Add(ERROR_CODE, errorCode);
            
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// dispatch when start game (tutorial and battle)
    /// </summary>
    public void LogStartGame()
    {
        {
            // thetan milestone
            string gameRoundName = $"gameround{_matchFoundDataAsset.CurrentRound}";
            // This milestone runs for every round, before the early return below. Round 2, for
            // example, logs "tr_loading_gameround2_step_100" as successful, with a loading time of
            // 0.
            LogEventLoadingStepN(gameRoundName, 100, 
                true, NO_VALUE_OBJ, 0, _matchFoundDataAsset.TimeStartLoading);
        }

        // Only the first round, round 0, goes on to send tr_start_battle. Later rounds stop after
        // the milestone event.
        if (_matchFoundDataAsset.CurrentRound > 0) return;
        var eventName = START_GAME_EVENT_NAME;
        
        try
        {
            _dataLog.Clear();
            
            // For the first battle (BattleCount 0), matching time is sent as 0. Otherwise it is
            // match-found time minus search start, for example 1030 minus 1000 gives 30.
            if (_mainPlayerDataAsset.BattleCount > 0) // Every case not the first battle
            {
                _dataLog.Add(TIME_MATCHING, _matchFoundDataAsset.TimeMatchFound - _matchFoundDataAsset.StartFindMatchTimeStamp);
            }
            else
            {
                _dataLog.Add(TIME_MATCHING, 0);
            }
            
            List<GameMode> gameModeList = new();
            // One game mode is added per game id, in list order. A map with no config adds
            // default(GameMode), so the list always has the same length as ListGameId.
            foreach (var gameId in _matchFoundDataAsset.ListGameId)
            {
                if (false == _gameConfig.TryGetGameModeConfigByMapId(gameId.mapId, out var gameModeConfig))
                {
                    gameModeList.Add(default(GameMode));
                }
                else
                {
                    gameModeList.Add(gameModeConfig.gameMode);
                }
            }
            // The modes are joined with underscores, for example three rounds becoming "A_B_C"
            // from the modes' ToString values.
            _dataLog.Add(IN_GAME_MODE, FormatStringAnalyticList(gameModeList));//required
            _dataLog.Add(BATTLE_ID, _matchFoundDataAsset.RoomId);
            _dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);
            int currTrophy = _userRankingRewardDataAsset.CurUserTrophy;
            _userRankingRewardDataAsset.GetLatestPassedMileStone(out var latestMileStonePass);
            _dataLog.Add(CURRENT_TROPHY, currTrophy);
            _dataLog.Add(USER_RANK, latestMileStonePass.GetFullNameForInfoOnly());
            _dataLog.Add(WIN_STREAK, _mainPlayerDataAsset.BattleStats.streak);
            _dataLog.Add(BATTLE_FREQ, NO_VALUE_NUMERIC);
            _dataLog.Add(TROPHY_SEARCH, _matchFoundDataAsset.TrophySearch);
            _dataLog.Add(REGION, NO_VALUE_OBJ);
            _dataLog.Add(HERO_ID, _mainPlayerDataAsset.GetSelectedMinionId());
            _dataLog.Add(HERO_NFT_TOKEN, _mainPlayerDataAsset.GetSelectedMinionNFTToken());
            _dataLog.Add(HERO_SKIN_ID, _mainPlayerDataAsset.GetSelectedMinionSkinId());
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            // The human and bot counts come from the match asset at the moment the battle starts.
            _dataLog.Add(REAL_USER, _matchFoundDataAsset.GetHumanInRoomCount());
            _dataLog.Add(NUMBER_BOT, _matchFoundDataAsset.GetBotInRoomCount());
            _dataLog.Add(PING, NO_VALUE_NUMERIC);
            //Quarito
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// dispatch when start tutorial battle
    /// </summary>
    public void LogStartTutorialBattle(int firstMapId, int passTime)//Only TH player
    {
        var eventName = TUTORIAL_START;
        try
        {
            _dataLog.Clear();
            _dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);//required
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(MAP_ID, firstMapId);
            _dataLog.Add(BATTLE_ID, _matchFoundDataAsset.RoomId);
            _dataLog.Add(PASS_TIME, passTime);

            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// dispatch when pass mini-section that in a tutorial round battle
    /// </summary>
    public void LogTutorialPhaseObstacleRacing(int passSectionIndex, string numDeath, int timePassSection)
    {
        string eventName = null;
        // Only section indices 1 to 4 map to an event name. Any other index leaves eventName null,
        // and that null name is what gets passed on.
        switch (passSectionIndex)
        {
            case 1:
                eventName = TUTORIAL_OR_PASS1;
                break;
            case 2:
                eventName = TUTORIAL_OR_PASS2;
                break;
            case 3:
                eventName = TUTORIAL_OR_PASS3;
                break;
            case 4:
                eventName = TUTORIAL_OR_PASS4;
                break;
        }
        
        try
        {
            _dataLog.Clear();
            _dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);//required
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(BATTLE_ID, _matchFoundDataAsset.RoomId);
            // The map id always comes from the first game in the match. If the list is empty, the
            // lookup throws and this method's catch block handles it.
            _dataLog.Add(MAP_ID, _matchFoundDataAsset.ListGameId[0].mapId);
            _dataLog.Add(DEATH_NUM, numDeath);
            _dataLog.Add(PASS_TIME, timePassSection);
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// The caller supplies the event name through keyName. AddBasicRoundData adds the platform,
    /// version, battle id and the map for the round.
    /// </summary>
    public void LogStartTutorialRound(BasicRoundOverData basicRoundOverData, string keyName, int passTime)
    {
        var eventName = keyName;
        try
        {
            _dataLog.Clear();
            AddBasicRoundData(_dataLog, basicRoundOverData);
            _dataLog.Add(PASS_TIME, passTime);
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }
    /// <summary>
    /// A finish value of 1 means the round was completed. Deaths per section are joined with
    /// underscores, for example [2,0,1] becomes "2_0_1".
    /// </summary>
    public void LogEndTutorialRound(BasicRoundOverData basicRoundOverData, string keyName, int finish, List<int> listDeathPerSection, int passTime)
    {
        var eventName = keyName;
        try
        {
            _dataLog.Clear();
            AddBasicRoundData(_dataLog, basicRoundOverData);
            _dataLog.Add(FINISH, finish);// 1 = finish, 0 = dnf
            _dataLog.Add(DEATH_NUM, FormatStringAnalyticList(listDeathPerSection));
            _dataLog.Add(PASS_TIME, passTime);
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }
    public void LogEndTutorialTileFallRound(BasicRoundOverData basicRoundOverData, string keyName, int finish, int fallTimes, int passTime)
    {
        var eventName = keyName;
        try
        {
            _dataLog.Clear();
            AddBasicRoundData(_dataLog, basicRoundOverData);
            _dataLog.Add(FINISH, finish); //0: fail, 1: finish
            _dataLog.Add(FALL_TIMES, fallTimes);
            _dataLog.Add(PASS_TIME, passTime);
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }
    /// <summary>
    /// Here isKnockOut is stored as a bool, which LogAnalyticPC sends as "True" or "False".
    /// LogRoundEndGreenLightRedLight converts the same field to 1 or 0 instead.
    /// </summary>
    public void LogEndTutorialGLRLRound(BasicRoundOverData basicRoundOverData, string keyName, int finish, bool isKnockOut, int passTime)
    {
        var eventName = keyName;
        try
        {
            _dataLog.Clear();
            AddBasicRoundData(_dataLog, basicRoundOverData);
            _dataLog.Add(FINISH, finish); //0: fail, 1: finish
            _dataLog.Add(IS_KNOCK_OUT, isKnockOut);
            _dataLog.Add(PASS_TIME, passTime);
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// dispatch when tutorial round battle ended
    /// </summary>
    public void LogEndTutorialBattle(List<int> listMapId, int passTime)
    {
        var eventName = TUTORIAL_END;
        try
        {
            _dataLog.Clear();
            _dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);//required
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(BATTLE_ID, _matchFoundDataAsset.RoomId);
            // All map ids of the tutorial battle are joined with underscores, for example [4,7]
            // becomes "4_7".
            _dataLog.Add(MAP_ID, FormatStringAnalyticList(listMapId));
            _dataLog.Add(PASS_TIME, passTime);
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// Adds the fields shared by the tutorial round events and uses the round number only to select
    /// the map.
    /// </summary>
    void AddBasicRoundData(Dictionary<string, object> dataLog, BasicRoundOverData basicRoundOverData)
    {
        dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);
        dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
        dataLog.Add(BATTLE_ID, _matchFoundDataAsset.RoomId);
        //map id
        int roundNumber = basicRoundOverData.roundNumber;
        // The clamp keeps the index inside ListGameId. For example, with 3 games, round 5 uses
        // index 2 and round -1 uses index 0. If the list is empty, no index is valid and the
        // lookup throws, which the calling method's catch block handles.
        roundNumber = Mathf.Clamp(roundNumber, 0, _matchFoundDataAsset.ListGameId.Count - 1);
        dataLog.Add(MAP_ID, _matchFoundDataAsset.ListGameId[roundNumber].mapId);
    }
    /// <summary>
    /// Adds the fields shared by every round-end event. The caller must have cleared the dictionary
    /// first, because Dictionary.Add throws on a key that is already present.
    /// </summary>
    void AddBasicRoundOverData(Dictionary<string, object> dataLog, BasicRoundOverData basicRoundOverData)
    {
        dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);
        dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
        dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);
        dataLog.Add(BATTLE_ID, _matchFoundDataAsset.RoomId);
        // The bool round result is sent as 1 or 0.
        dataLog.Add(ROUND_RESULT, basicRoundOverData.roundResult ? 1: 0);
        // The raw round number is sent as it is. Only the map and difficulty lookups below use the
        // clamped index.
        dataLog.Add(ROUND_NUMBER, basicRoundOverData.roundNumber);
        //map id, difficult, num_player, num_player bot in both overdata and first event data
        int roundNumber = basicRoundOverData.roundNumber;
        roundNumber = Mathf.Clamp(roundNumber, 0, _matchFoundDataAsset.ListGameId.Count - 1);
        dataLog.Add(MAP_ID, _matchFoundDataAsset.ListGameId[roundNumber].mapId);
        // Difficulty is sent as the enum's integer value rather than its name.
        dataLog.Add(DIFFICULT_LEVEL, (int)_matchFoundDataAsset.ListGameId[roundNumber].gameDifficulty);
        dataLog.Add(NUMBER_PLAYER, basicRoundOverData.countPlayerThisRound);
        dataLog.Add(NUMBER_BOT, basicRoundOverData.countBotThisRound);
    }

    /// <summary>
    /// dispatch when obstacle racing round ended
    /// </summary>
    public void LogRoundEndObstacleRacing(BasicRoundOverData basicRoundOverData, List<int> listTimePassSection, List<int> listDeathPerSection)
    {
        var eventName = ROUND_END_OBSTACLERACING;
        try
        {
            _dataLog.Clear();
            AddBasicRoundOverData(_dataLog, basicRoundOverData);
            // Section times and deaths are each joined with underscores in section order, for
            // example [12,9,15] becomes "12_9_15".
            _dataLog.Add(TIME_PASS_SECTION, FormatStringAnalyticList(listTimePassSection));
            _dataLog.Add(DEATH_NUM, FormatStringAnalyticList(listDeathPerSection));
            
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    ///  dispatch when hot potato round ended
    /// </summary>
    public void LogRoundEndHotPotato(BasicRoundOverData basicRoundOverData, int starCollected, int phaseEnd, int numberBombKept, int numberBombBySpawn, float bombCountdown, float phaseTime, float phaseDelay)//For main player
    {
        var eventName = ROUND_END_HOTPOTATO;
        try
        {
            _dataLog.Clear();
            AddBasicRoundOverData(_dataLog, basicRoundOverData);
            _dataLog.Add(STAR_COLLECTED, starCollected);
            _dataLog.Add(PHASE_END, phaseEnd);
            _dataLog.Add(NUMBER_BOMB_KEPT, numberBombKept);
            _dataLog.Add(NUMBER_BOMB_BY_SPAWN, numberBombBySpawn);
            // The float values are later converted with the invariant culture, so 2.5 is sent as
            // "2.5" whatever the device locale.
            _dataLog.Add(BOMB_COUNTDOWN, bombCountdown);
            _dataLog.Add(PHASE_TIME, phaseTime);
            _dataLog.Add(PHASE_DELAY, phaseDelay);
            
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    ///  dispatch when laser dance round ended
    /// </summary>
    public void LogRoundEndLaserDance(BasicRoundOverData basicRoundOverData, int phase, int round_time, int dead_type, int bomb_hit_times)//For main player
    {
        var eventName = ROUND_END_LASERDANCE;
        try
        {
            _dataLog.Clear();
            AddBasicRoundOverData(_dataLog, basicRoundOverData);
            _dataLog.Add(PHASE, phase);
            _dataLog.Add(ROUND_TIME, round_time);
            _dataLog.Add(DEAD_TYPE, dead_type);
            _dataLog.Add(BOMB_HIT_TIMES, bomb_hit_times);
            
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    ///  dispatch when tile fall round ended
    /// </summary>
    public void LogRoundEndTileFall(BasicRoundOverData basicRoundOverData, int fall_times, string end_position, string max_position, int finish_round_duration)//For main player
    {
        var eventName = ROUND_END_TILEFALL;
        try
        {
            _dataLog.Clear();
            AddBasicRoundOverData(_dataLog, basicRoundOverData);
            _dataLog.Add(FALL_TIMES, fall_times);
            _dataLog.Add(END_POSITION, end_position);
            _dataLog.Add(MAX_POSITION, max_position);
            _dataLog.Add(FINISH_ROUND_DURATION, finish_round_duration);

            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    ///  dispatch when GreenLight RedLight round ended
    /// </summary>
    public void LogRoundEndGreenLightRedLight(BasicRoundOverData basicRoundOverData, int phase_end, int turn_end, bool is_knock_out, int round_time)//For main player
    {
        var eventName = ROUND_END_GREENRED;
        try
        {
            _dataLog.Clear();
            AddBasicRoundOverData(_dataLog, basicRoundOverData);
            _dataLog.Add(PHASE_END_GLRL, phase_end);
            _dataLog.Add(TURN_END, turn_end);
            // Knock-out is converted to 1 or 0 here, unlike the tutorial variant, which sends the
            // bool itself.
            _dataLog.Add(IS_KNOCK_OUT, is_knock_out ? 1: 0);
            _dataLog.Add(ROUND_TIME_GLRL, round_time);
            
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// dispatch when in waiting room
    /// </summary>
    public void LogWaitingRoomStart()//For Main player
    {
        var eventName = WAITING_ROOM_START;
        try
        {
            _dataLog.Clear();
            _dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);//required
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);//required
            // GetLobbyRoomName returns null instead of throwing if reading the room id fails, and
            // that null is later sent as NO_VALUE_OBJ.
            _dataLog.Add(LOBBY_ID, GetLobbyRoomName());//required
            _dataLog.Add(SOURCE_IN, _lobbyDataAsset.LobbySourceIn.ToString());//required
            _dataLog.Add(REGION, NO_VALUE_OBJ);
            _dataLog.Add(RELATIONSHIP_SCORE, NO_VALUE_NUMERIC);
            _dataLog.Add(NUMBER_PLAYER, NO_VALUE_NUMERIC);
            _dataLog.Add(NUMBER_BOT, NO_VALUE_NUMERIC);
            
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// dispatch when out waiting room
    /// </summary>
    public void LogWaitingRoomEnd()//For main player
    {
        var eventName = WAITING_ROOM_END;
        try
        {
            _dataLog.Clear();
            _dataLog.Add(DEVICE_OPERATING_SYSTEM, PLATFORM_USING_VALUE);//required
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);//required
            _dataLog.Add(LOBBY_ID, GetLobbyRoomName());//required
            _dataLog.Add(SOURCE_OUT, _lobbyDataAsset.LobbySourceOut.ToString());//required
            // Time in the lobby is the current timestamp minus the lobby start timestamp. For
            // example, entering at 500 and leaving at 620 gives 120.
            _dataLog.Add(LOBBY_TIMES, Quarito.Utils.GetTimestampSecond() - _lobbyDataAsset.StartTimeInLobby);
            _dataLog.Add(REGION, NO_VALUE_OBJ);
            _dataLog.Add(NUMBER_PLAYER, NO_VALUE_NUMERIC);
            _dataLog.Add(NUMBER_BOT, NO_VALUE_NUMERIC);
            
            var allEmoji = _lobbyDataAsset.InteractCountArr;
            // A null array adds no social_interact keys, and the event is still sent.
            if (allEmoji != null)
            {
                // Index 0 is skipped. Each later index is cast to InteractType and named by enum
                // formatting, giving keys like "social_interact_<name>", or the number itself when
                // no member has that value.
                for (int i = 1; i < allEmoji.Length; i++)//start from 1
                {
                    string keyString = string.Format(SOCIAL_INTERACT_FORMAT, (LobbyDataModel.InteractType)i);
                    _dataLog.Add(keyString, allEmoji[i]);
                }
            }
            LogEvent(eventName, _dataLog, EventDestinationType.Back_End_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }
    
    /// <summary>
    /// event for measure series firebase
    /// start game battle and tutorial battle @step100: Completing Roadmap
    /// </summary>
    public void LogEventLoadingStepN(string typeLoading, int step, bool success, string errorMsg, double timeLoading, int timeStartLoading)
    {
        // The step goes into the event name. For example, type "gameround0" with step 100 gives
        // "tr_loading_gameround0_step_100".
        var eventName = string.Format(LOADING_X_STEP_N, typeLoading, step);
        try
        {
            _dataLog.Clear();
            _dataLog.Add(USERID, _mainPlayerDataAsset.UserId);//required
            _dataLog.Add(BATTLE_NUMBER_KEY, _mainPlayerDataAsset.BattleCount);//required
            _dataLog.Add(DEVICE_ID, _deviceDataAsset.DeviceId);//required
            int currTrophy = _userRankingRewardDataAsset.CurUserTrophy;
            _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(currTrophy, out var latestMileStonePass);
            _dataLog.Add(USER_RANK, latestMileStonePass.GetFullNameForInfoOnly());
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(IS_LOADING_SUCCESS, success);
            _dataLog.Add(LOADING_TIME, timeLoading);
            // The loading id combines the type, device id and start time, for example
            // "ld_gameround0_<device id>_<start time>", and then passes through
            // HandleStrFirebaseValue.
            _dataLog.Add(LOADING_ID, string.Format(LOADING_ID_VALUE, typeLoading, _deviceDataAsset.DeviceId, timeStartLoading).HandleStrFirebaseValue());
            _dataLog.Add(ERROR_DETAIL, errorMsg.HandleStrFirebaseValue());
            
            //log Firebase and backend
            LogEvent(eventName, _dataLog, EventDestinationType.Hybrid);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    public void LogEventBattleEndN()
    {
        // Battle counts above 200 produce no event. Counts from 0 to 200 each get their own name,
        // for example BattleCount 5 gives "tr_battle_end_5".
        if(_mainPlayerDataAsset.BattleCount > 200) return;
        var eventName = string.Format(BATTLE_END_N, _mainPlayerDataAsset.BattleCount);
        try
        {
            _dataLog.Clear();
            _dataLog.Add(USERID, _mainPlayerDataAsset.UserId);//required
            int currTrophy = _userRankingRewardDataAsset.CurUserTrophy;
            _rankingRewardDataAsset.GetLatestPassedMileStoneByTrophy(currTrophy, out var latestMileStonePass);
            _dataLog.Add(USER_RANK, latestMileStonePass.GetFullNameForInfoOnly());
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            //log firebase only
            LogEvent(eventName, _dataLog, EventDestinationType.Firebase_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, eventName, e.GetBaseException(),  e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, eventName, eventName, eventName, e.StackTrace.ToString());
        }
    }

    /// <summary>
    /// only 2 battle count: none and 1. For user track
    /// </summary>
    public void LogApplicationQuit()
    {
        try
        {
            _dataLog.Clear();
            _dataLog.Add(USERID, _mainPlayerDataAsset.UserId);//required
            // The payload contains only the user id, and the event uses the Firebase_Only
            // destination.
            LogEvent(QUIT_GAME_EVENT, _dataLog, EventDestinationType.Firebase_Only);
        }
        catch (Exception e)
        {
            CommonLog.LogError(string.Format(LOG_DEBUG_FAIL, QUIT_GAME_EVENT, e.GetBaseException(), e.StackTrace));
            LogDebugAnalytic(LogAnalyticType.EXCEPTION, QUIT_GAME_EVENT, QUIT_GAME_EVENT, QUIT_GAME_EVENT, e.StackTrace.ToString());
        }
    }

    public void SetUserIdFirebaseAnalytic()
    {
    }
    
    #endregion

    #region Utility_private
    /// <summary>
    /// Any exception thrown while reading the room id is swallowed, and null is returned instead.
    /// </summary>
    string GetLobbyRoomName()
    {
        try
        {
            return _lobbyDataAsset.RoomId;
        }
        catch
        {
            return null;
        }
    }
    #endregion
    
    #region Deledate

    /// <summary>
    /// Used as the UniTask.WaitUntil predicate in LogEvent, as well as being public for other
    /// callers.
    /// </summary>
    public bool IsInitSuccess()
    {
        return _isInitSuccess;
    }
    #endregion
    
    #region // PC Analytic

    /// <summary>
    /// Runs as async void, so callers go on at once and may refill _dataLog while this call is
    /// still waiting.
    /// </summary>
    private async void LogEvent(string eventName, Dictionary<string, object> values, EventDestinationType eventDestinationType)
    {
        if (!_isInitSuccess)
        {
            // The copy is taken before awaiting because every Log method clears and refills the
            // shared _dataLog. Without it, a queued event would be sent with whatever the latest
            // call had put there.
            Dictionary<string, object> paramsBackup = new(values); 
            
            await UniTask.WaitUntil(IsInitSuccess);
            values = paramsBackup;
        }

        CommonLog.Log($"LogEventFirebase: {eventName} , {JsonConvert.SerializeObject(values)}");
        // The name is recorded before the backend request, so it updates even when that request
        // then fails.
        _prevEvent = eventName;

        //Log event analytic to database
        bool willLogBackend = false;
        switch (eventDestinationType)
        {
            case EventDestinationType.Back_End_Only:
            case EventDestinationType.Hybrid:
                willLogBackend = true;
                break;
        }
        if (willLogBackend)
        {
            // Exceptions thrown while building or starting the request are caught here and written
            // to the admin log, so they do not escape the async void method.
            try
            {
                string country = _mainPlayerDataAsset.UserCountry;
                
                LogAnalyticPC(eventName, country, values);
            }
            catch (Exception e)
            {
                AdminLog.Log($"Log event fail {eventName} | " + e.StackTrace);
            }
        }
    }

    /// <summary>
    /// Reuses _dataLog, so any payload a caller was building is cleared. The catch blocks call this
    /// only after their own LogEvent call has already read or copied the dictionary.
    /// </summary>
    public void LogDebugAnalytic(LogAnalyticType logDebugType, string function, string className, string feature, string log, bool forLive = false)
    {
        try
        {
            //This is max length of value firebase accepted
            if (log.Length > 90)
            {
                log = log.Substring(0, 90);
            }
            _dataLog.Clear();
            _dataLog.Add(USERID, _mainPlayerDataAsset.UserId);
            _dataLog.Add(GAME_VERSION, QuaritoUnityHttp.VersionStr);
            _dataLog.Add(LOG_ANALYTIC_TYPE,(int)logDebugType);
            _dataLog.Add(FUNCTION, function);
            _dataLog.Add(CLASS_NAME, className);
            _dataLog.Add(FEATURE, feature);
            _dataLog.Add(LOG, log);
            _dataLog.Add(PREV_EVENT, _prevEvent);
            _dataLog.Add(TIME_CURRENT, (int)Time.time);
            // Debug events use the fixed name "LogDebug" and the Hybrid destination, so they go to
            // the backend like any other event.
            LogEvent("LogDebug", _dataLog, EventDestinationType.Hybrid);
        }
        catch (Exception e)//UnityException
        {
            CommonLog.LogError($"Log debug exception - {e.StackTrace}");
        }
    }
    #endregion

    #region Format

    /// <summary>
    /// A single static builder shared by both format methods and cleared at the start of each call.
    /// The string each call returns is independent of later calls.
    /// </summary>
    private static System.Text.StringBuilder _stringBuilder = new ();
    /// <summary>
    /// Joins the values with underscores using their ToString. For example, (1, 2, 3) gives
    /// "1_2_3", one value gives just that value, and no values gives an empty string.
    /// </summary>
    public static string FormatStringAnalytic<T> (params T[] objs)where T : struct
    {
        _stringBuilder.Clear();
        int count = 0;
        foreach (var obj in objs)
        {
            // The counter only decides whether a separator is needed, so an underscore goes before
            // every value except the first.
            if (count != 0)
            {
                _stringBuilder.Append('_');
            }

            count++;
            _stringBuilder.Append(obj.ToString());
        }

        return _stringBuilder.ToString();
    }
    /// <summary>
    /// Same joining rule for a list. For example, [12, 9] gives "12_9", and an empty list produces
    /// no characters.
    /// </summary>
    public static string FormatStringAnalyticList<T> (List<T> objs)
    {
        _stringBuilder.Clear();
        int count = 0;
        foreach (var obj in objs)
        {
            if (count != 0)
            {
                _stringBuilder.Append('_');
            }

            count++;
            _stringBuilder.Append(obj.ToString());
        }

        return _stringBuilder.ToString();
    }

    #endregion

    #region PCAnalyticLog

    
    /// <summary>
    /// Builds and sends one backend request. The entries are read synchronously into new param
    /// objects before the call returns, so the caller's dictionary can be reused afterwards.
    /// </summary>
    private void LogAnalyticPC(string eventName, string country, Dictionary<string, object> data)
    {
        var timestamp = Quarito.Utils.GetTimestampSecond();

        string hashKey = HASH_KEY;

        var requestModel = new AnalyticPCRequestModel
        {
            eventName = eventName,
            userId = _mainPlayerDataAsset.UserId,
            deviceOS = PLATFORM_USING_VALUE,
            country = country,
            timeStamp = timestamp
        };
        // The array is sized to the entry count, and the loop fills it at one index per entry.
        var paramRequestModel = new AnalyticPCParamModel[data.Count];
        var hashString = new System.Text.StringBuilder();
        // The signed string starts with the request timestamp and then appends each value in the
        // same loop that fills the params. The hash input and the param order therefore always
        // match. For example, timestamp 100 with values "PC" and "3" gives "100PC3".
        hashString.Append(timestamp);
        int paramRequestModelCounter = 0;
        foreach (KeyValuePair<string, object> kvp in data)
        {
            // Null becomes NO_VALUE_OBJ, and other values use invariant formatting: bools become
            // "True" or "False", enums become member names, and 2.5f becomes "2.5".
            string value = kvp.Value == null ? NO_VALUE_OBJ : Convert.ToString(kvp.Value, System.Globalization.CultureInfo.InvariantCulture);
            hashString.Append(value);
            paramRequestModel[paramRequestModelCounter] = new AnalyticPCParamModel()
            {
                key = kvp.Key,
                value = value
            };
            paramRequestModelCounter++;
        }
        // The hash of the timestamp and values, keyed with HASH_KEY, is stored in the request's
        // thetan field.
        requestModel.thetan =
            ThetaDataAPI.Hash(hashString.ToString(), hashKey);
        requestModel.eventParams = paramRequestModel;

        // The callbacks run when the API responds. On error, the same request model, including its
        // timestamp and hash, is handed to the PC cache through AddEvent.
        ThetaAnalyticAPI.LogEventAnalyticPC(requestModel,
            result =>
            {
                AdminLog.Log(string.Format(LOG_EVENT_SUCCESS, eventName));
            },
            error =>
            {
                // The numeric error code is cast to WSErrorCode, so the log shows that enum's name
                // when one exists.
                AdminLog.LogError(string.Format(LOG_EVENT_FAIL, eventName, (WSErrorCode)error.Code));
                _thetanAnalyticCachePC.AddEvent(requestModel);
            });
    }
    #endregion
}
