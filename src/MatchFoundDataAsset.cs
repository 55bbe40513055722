/*
 * Stores the found match in a locally saved MatchFoundDataModel and tracks which players have
 * finished loading. SetDataMatchFound replaces the model, saves it, clears the battle-end data,
 * caches the full-game flag and then notifies listeners. The getters derive the Photon room name,
 * the current map and the round state from that model. The ready list is held outside the model
 * and is compared with the expected-user list to decide when enough players are ready.
 * PlayerFindMatchModel, RoomPlayerData and MatchFoundDataModel are the serializable records the
 * model is built from.
 */
using Core.Proto;
using ExitGames.Client.Photon;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using Quarito;

[CreateAssetMenu(fileName = "MatchFoundData", menuName = "Data/MatchFoundData")]
public class MatchFoundDataAsset : LocalData<MatchFoundDataModel>
{
    //Get tu asset
    private const string ROOM_PHOTON_FORMAT = "STAGING_{0}_{1}"; //RoomID_CurrentRound
    private const string FULL_GAME_ROOM_TITLE = "FULL_GAME_";
    /// <summary>
    /// Kept outside dataModel; AddReadyPlayer, PlayerLeftRoom and ResetReadyState are its only
    /// writers here.
    /// </summary>
    private List<string> playersLoadCompletedInRoom = new List<string>();

    private int timeStartLoading = 0;
    private int startFindMatchTimeStamp = 0;
    private int matchingTime;
    private Action<MatchFoundDataModel> onMatchFoundWithDataCallback;

    [SerializeField] private GameEventVoidSO onMatchFoundWithoutDataCallback;
    [SerializeField] private BattleEndDataSO battleEndDataAsset;

    //Realtime
    private bool _isRealMatch;


    #region Getter

    /// <summary>
    /// With roomID "abc" and round 2 the name is STAGING_abc_2. When the full-game flag cached by
    /// SetDataMatchFound is set and the dropdown value is 1, it becomes FULL_GAME_1_STAGING_abc_2.
    /// Because the round is part of the name, each round gets its own room.
    /// </summary>
    public string PhotonRoomId
    {
        get
        {
            if (NewAdminManager.Instance.CachedFullGameForCurrentmatch)
            {
                return FULL_GAME_ROOM_TITLE + NewAdminManager.Instance.dropDownGameMode.value + "_" + string.Format(ROOM_PHOTON_FORMAT, dataModel.roomID, dataModel.currentRound);
            }
            return string.Format(ROOM_PHOTON_FORMAT, dataModel.roomID, dataModel.currentRound);
        }
    }

    public CloudRegionCode PhotonRegionToConnect => dataModel.photonRegionToConnect;

    public bool IsRealMatch
    {
        get { return _isRealMatch; }
        set { _isRealMatch = value; }
    }

    public void RegisterMatchFoundCallback(Action<MatchFoundDataModel> inOnMatchFoundCallback)
    {
        // Removing before adding keeps one subscription per delegate, so repeated registration
        // does not make it fire twice.
        onMatchFoundWithDataCallback -= inOnMatchFoundCallback;
        onMatchFoundWithDataCallback += inOnMatchFoundCallback;
    }

    public void UnregisterMatchFoundCallback(Action<MatchFoundDataModel> inOnMatchFoundCallback)
    {
        onMatchFoundWithDataCallback -= inOnMatchFoundCallback;
    }

    public List<int> ListMaxPlayerPerRound => dataModel.listMaxPlayerPerRound;
    public int TrophySearch => dataModel.trophySearch;

    /// <summary>
    /// With three games, round index 2 is the last (2 + 1 &gt;= 3); an empty game list counts every
    /// round as last.
    /// </summary>
    public bool IsLastRound => (CurrentRound + 1) >= ListGameId.Count;


    public string RoomId
    {
        get { return dataModel.roomID; }
        set { dataModel.roomID = value; }
    }



    public int CurrentRound
    {
        get { return dataModel.currentRound; }
        // Every assignment is written to local storage at once, so HandleMatchFound saves here as
        // well as at its end.
        set
        {
            dataModel.currentRound = value;
            SaveDataLocal();
        }
    }

    public int CurrentMapId
    {
        get
        {
            var validRoundIndex = dataModel.currentRound;
            // Clamping maps an out-of-range round onto the nearest game, e.g. round 5 with three
            // games reads index 2; listGame still needs at least one entry.
            validRoundIndex = Mathf.Clamp(validRoundIndex, 0, dataModel.listGame.Count - 1);
            return dataModel.listGame[validRoundIndex].mapId;
        }
    }

    public int TimeMatchFound => dataModel.timeMatchFound;


    public List<RoomPlayerData> PeopleInRoom => dataModel.peopleInRoom;

    public List<string> ListUserIdExpectedInRound // cái này chỉ có MasterClient mới có
    {
        get { return dataModel.listUserIdExpectedInRound; }
        set { dataModel.listUserIdExpectedInRound = value; }
    }

    public List<GameDataModel> ListGameId => dataModel.listGame;

    public List<string> PlayersLoadCompletedInRoom => playersLoadCompletedInRoom;

    public int StartFindMatchTimeStamp => startFindMatchTimeStamp;

    public int TimeStartLoading
    {
        get => timeStartLoading;
        set => timeStartLoading = value;
    }

    #endregion

    #region Util


    /// <summary>
    /// Counts by playerInRoomType, while the human and bot counts below check playerType, a
    /// separate field, so the totals need not add up.
    /// </summary>
    public int GetPlayerInRoomCount()
    {
        int playerTotal = 0;
        for (int i = 0; i < dataModel.peopleInRoom.Count; i++)
        {
            if (dataModel.peopleInRoom[i].playerInRoomType == PlayerInRoomType.Player)
                playerTotal++;
        }

        return playerTotal;
    }

    public int GetHumanInRoomCount()
    {
        int playerTotal = 0;
        for (int i = 0; i < dataModel.peopleInRoom.Count; i++)
        {
            if (dataModel.peopleInRoom[i].playerType == PlayerType.Human)
                playerTotal++;
        }

        return playerTotal;
    }

    public int GetBotInRoomCount()
    {
        int botTotal = 0;
        for (int i = 0; i < dataModel.peopleInRoom.Count; i++)
        {
            if (dataModel.peopleInRoom[i].playerType == PlayerType.Bot)
                botTotal++;
        }

        return botTotal;
    }

    #endregion

    #region Public


    public void SaveData()
    {
        SaveDataLocal();
    }

    public void ResetReadyState()
    {
        playersLoadCompletedInRoom.Clear();
    }

    public void AddReadyPlayer(string userId)
    {
        // Duplicates are ignored, so a repeated load-complete report counts once toward
        // CheckEnoughUserReady.
        if (!playersLoadCompletedInRoom.Contains(userId))
            playersLoadCompletedInRoom.Add(userId);
        CommonLog.Log("AddReadyPlayer " + JsonConvert.SerializeObject(playersLoadCompletedInRoom) + "_" + JsonConvert.SerializeObject(ListUserIdExpectedInRound)) ;

    }
    public RoomPlayerData GetRoomPlayerDataByUserId(string userId)
    {
        // Matches on playerData.userId, so every entry needs a playerData; returns null when no
        // one matches.
        return dataModel.peopleInRoom.Find(x => x.playerData.userId == userId);
    }

    public bool CheckEnoughUserReady()
    {
        // Compares counts only: with two expected users, any two distinct ready ids pass, whether
        // or not they are the expected ones.
        return playersLoadCompletedInRoom.Count >= ListUserIdExpectedInRound.Count;
    }

    public void PlayerLeftRoom(string userid)
    {
        // Only the ready list shrinks; the expected list keeps the user, so a departure can leave
        // CheckEnoughUserReady false.
        playersLoadCompletedInRoom.Remove(userid);
    }

    #endregion

    #region Handle Data
    public void SetDataMatchFound(MatchFoundDataModel matchFoundData)
    {
        // The timestamp is stamped on the incoming model before it becomes dataModel, so the saved
        // copy carries it.
        matchFoundData.timeMatchFound = Utils.GetTimestampSecond();
        dataModel = matchFoundData;
        SaveDataLocal();

        battleEndDataAsset.ClearData(); //Clear Data
        // Snapshots the full-game setting for this match, which PhotonRoomId reads from now on.
        NewAdminManager.Instance.CachedFullGameForCurrentmatch = NewAdminManager.Instance.IsFullGame;
        // Both listeners run after the model is saved and the battle-end data cleared, with the
        // parameterless event first.
        onMatchFoundWithoutDataCallback?.Raise();
        onMatchFoundWithDataCallback?.Invoke(dataModel);
    }

    public void SetDataMatchCancelSuccess(Main.CancelMatchingMessage message)
    {
        // default leaves roomID null, so IsEmpty becomes true, and leaves the lists null rather
        // than the empty lists SetDefault creates.
        dataModel = default;
        SaveDataLocal();
    }

    public void OnStartClickFindMatch()
    {
        startFindMatchTimeStamp = Utils.GetTimestampSecond();
    }

    //Deprecated
    [Obsolete]
    public void HandleMatchFound(object data)
    {
        Hashtable roomProperties = data as Hashtable;
        // Any missing key aborts before the stored match is touched.
        if (!roomProperties.TryGetValue("RoomId", out object roomId)) return;
        if (!roomProperties.TryGetValue("ListUser", out object listUser)) return;
        if (!roomProperties.TryGetValue("ListGameId", out object listGame)) return;

        PeopleInRoom.Clear();
        var listUserGet = listUser as string[];
        var listGameGet = listGame as int[];
        // Each user becomes a Player entry holding only a userId; names, skins and cosmetics stay
        // unset.
        Array.ForEach(listUserGet, (userId) =>
        {
            PlayerFindMatchModel playerData = new PlayerFindMatchModel
            {
                userId = userId,
            };
            PeopleInRoom.Add(new RoomPlayerData
            {
                playerData = playerData,
                playerInRoomType = PlayerInRoomType.Player,
            });
        });


        ListGameId.Clear();
        Array.ForEach(listGameGet, (gameId) =>
        {
            ListGameId.Add(new GameDataModel { mapId = gameId });
        });

        CurrentRound = 0;
        RoomId = roomId as string;

        // Every listed user is expected, and only the master client publishes the list as the
        // listUserId room property.
        ListUserIdExpectedInRound.Clear();
        ListUserIdExpectedInRound.AddRange(listUserGet);

        SaveDataLocal();

        if (MonoSingleton<PhotonManager>.Instance.IsMasterClient())
        {
            MonoSingleton<PhotonManager>.Instance.SetRoomProperties(new Hashtable() { { "listUserId", listUserGet } });
        }
    }

    [ContextMenu("DoSth")]
    public void DoSth()
    {
        PeopleInRoom.ForEach(x => { x.playerInRoomType = PlayerInRoomType.Player; });
    }

    #endregion
}

[System.Serializable]
public class PlayerFindMatchModel
{
    public string userId;
    public string userName;
    public int skin;

    //Cosmetic
    public int glowCosmeticID;
    public int footprintCosmeticID;
    public int danceCosmeticID;
    public int backBlingCosmeticID;
    public int flycraftCosmeticID;
    //Minion
    public string minionId;
    public int minionLevel;
    /// <summary>
    /// Copies identity and minion fields from the proto; each cosmetic id falls back to 0 when
    /// CosmeticUsing is null.
    /// </summary>
    public static PlayerFindMatchModel ParseFromPlayerInfoMatchProto(PlayerInfoMatchProto protoData)
    {
        return new PlayerFindMatchModel
        {
            userId = protoData.PlayerId,
            userName = protoData.PlayerName,
            skin = protoData.Skin,

            minionId = protoData.HeroId,
            minionLevel = protoData.HeroLevel,

            glowCosmeticID = protoData.CosmeticUsing != null ? protoData.CosmeticUsing.Glow : 0,
            footprintCosmeticID = protoData.CosmeticUsing != null ? protoData.CosmeticUsing.Footprint : 0,
            danceCosmeticID = protoData.CosmeticUsing != null ? protoData.CosmeticUsing.Dance : 0,
            backBlingCosmeticID = protoData.CosmeticUsing != null ? protoData.CosmeticUsing.BackBling : 0,
            flycraftCosmeticID = protoData.CosmeticUsing != null ? protoData.CosmeticUsing.FlyCraft : 0,
        };
    }
}

[Serializable]
public class RoomPlayerData
{
    public PlayerFindMatchModel playerData;
    public PlayerInRoomType playerInRoomType;
    public PlayerType playerType;
    public int brainLevel = 0;

    /// <summary>
    /// These shortcuts read through playerData and need it to be non-null.
    /// </summary>
    public int SkinIdUsing => playerData.skin;

    public string UserId => playerData.userId;

    public string UserName => playerData.userName;
    public string MinionId => playerData.minionId;

    public int MinionLevel => playerData.minionLevel;
}

[Serializable]
public struct MatchFoundDataModel : ICustomDefaultable<MatchFoundDataModel>
{
    public string roomID;
    public int currentRound;

    public CloudRegionCode photonRegionToConnect;
    public List<RoomPlayerData> peopleInRoom;
    public List<string> listUserIdExpectedInRound; //userid in this games, Maybe be of peopleInRoom
    public List<GameDataModel> listGame;
    public List<int> listMaxPlayerPerRound;
    public int timeMatchFound;
    public int trophySearch;

    /// <summary>
    /// A match counts as present only when roomID is non-empty; the other fields are not checked.
    /// </summary>
    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(roomID);
    }

    /// <summary>
    /// Creates three of the lists but not listMaxPlayerPerRound; since this is a struct, callers
    /// must use the returned copy.
    /// </summary>
    public MatchFoundDataModel SetDefault()
    {
        peopleInRoom = new List<RoomPlayerData>();
        listUserIdExpectedInRound = new List<string>();
        listGame = new List<GameDataModel>();
        return this;
    }
}
