/*
 * Holds per-player battle-end data and the reward the server returns. During the match,
 * UpdateBattleRankForUser, UpdatePlayerWinBattleRoyal and UpdateRoundResult record a rank and
 * round results per user in a local list. When the loader calls CallServerToLoadData,
 * CreateDataBattleEnd merges that list with the match's room, rounds and timing into a request,
 * and the reply, or an error model, becomes dataModel. ClearData empties both the base data and
 * the local list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Quarito;
using Quarito.Internal;

/// <summary>
/// Server reply for the battle end; isError and errorCode are NonSerialized, so they stay out of
/// serialization and are filled in locally.
/// </summary>
[Serializable]
public struct BattleEndRewardModel : ICustomDefaultable<BattleEndRewardModel>
{
    public int exp;
    public int trophy;
    public int userRanking;
    public int battleNumber;

    [NonSerialized]
    public bool isError;
    [NonSerialized]
    public WSErrorCode errorCode;

    /// <summary>
    /// An errored reply counts as empty, while a zeroed but successful one does not.
    /// </summary>
    public bool IsEmpty()
    {
        return isError;
    }

    /// <summary>
    /// Zeroes the four reward fields, leaves the error fields as they are, and returns a copy of
    /// the struct.
    /// </summary>
    public BattleEndRewardModel SetDefault()
    {
        exp = 0;
        trophy = 0;
        userRanking = 0;
        battleNumber = 0;
        return this;
    }
}

[Serializable]
public struct PlayerBattleEndData : ICustomDefaultable<PlayerBattleEndData>
{
    public string playerId;
    public int battleRank;
    public string heroId;
    public int heroLevel; 
    public List<RoundResult> listRoundResult;

    /// <summary>
    /// A null or empty playerId counts as empty, which is what List.Find returns for a player with
    /// no entry.
    /// </summary>
    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(playerId);
    }

    public PlayerBattleEndData SetDefault()
    {
        playerId = string.Empty;
        battleRank = 0;
        heroId = string.Empty;
        heroLevel = 0;
        listRoundResult = new List<RoundResult>();
        return this;
    }
}

[Serializable]
public struct RoundResult : ICustomDefaultable<RoundResult>
{
    public int roundId;
    public bool result;

    /// <summary>
    /// SetDefault sets roundId to -1 to mark an empty result; any negative id counts as empty.
    /// </summary>
    public bool IsEmpty()
    {
        return roundId < 0;
    }

    public RoundResult SetDefault()
    {
        roundId = -1;
        return this;
    }
}

[CreateAssetMenu(fileName = "BattleEndData", menuName = "Data/BattleEndData")]
class BattleEndDataSO : ServerData<BattleEndRewardModel>
{
    [SerializeField] private PlayerDataAsset mainPlayerDataAsset;
    [SerializeField] private UserRankingRewardDataAsset userRankingRewardDataAsset;
    [SerializeField] private MatchFoundDataAsset matchfoundDataAsset;
    [SerializeField] private ThetanAnalyticAsset analyticAsset;
    public BattleEndRewardModel BattleEndReward => dataModel;
    private WSErrorCode latestErrorCode;
    public bool IsLoadingData => ServerDataLoader.IsLoadingServer;

    /// <summary>
    /// Entries are structs, so every edit goes through UpdatePlayerData, which writes each changed
    /// copy back.
    /// </summary>
    private List<PlayerBattleEndData> listPlayerBattleEndData = new List<PlayerBattleEndData>(32);
    #region Util functions
    public override void ClearData()
    {
        base.ClearData();
        listPlayerBattleEndData.Clear();
    }

    #region Update local data
    /// <summary>
    /// Maps the elimination round to a rank: round 0 gives 4, round 1 gives 3, round 2 gives 2 and
    /// any other round 0. The winner gets 1 through UpdatePlayerWinBattleRoyal.
    /// </summary>
    public void UpdateBattleRankForUser(string userId, int roundIdEliminated)
    {
        var rank = ConvertRoundEliminatedToRank(roundIdEliminated);

        UpdatePlayerData(userId, (playerData) =>
        {
            playerData.battleRank = rank;

            return playerData;
        });
    }

    /// <summary>
    /// Appends one result per call, so calling twice for the same round stores two entries.
    /// </summary>
    public void UpdateRoundResult(string userId, int roundId, bool result)
    {
        UpdatePlayerData(userId, (playerDataAsset) =>
        {
            // A record just created by UpdatePlayerData has no list yet, so one is made here.
            if (playerDataAsset.listRoundResult == null)
            {
                playerDataAsset.listRoundResult = new List<RoundResult>();
            }

            playerDataAsset.listRoundResult.Add(new RoundResult()
            {
                roundId = roundId,
                result = result
            });

            return playerDataAsset;
        });
    }

    /// <summary>
    /// Replaces the first entry with the user's id by the function's result; entries are copied out
    /// of the list, so only this write-back keeps the change. If none matches, a new entry holding
    /// only playerId is passed through the function and appended.
    /// </summary>
    private void UpdatePlayerData(string userId, Func<PlayerBattleEndData, PlayerBattleEndData> processChangedData)
    {
        for (var i = 0; i < listPlayerBattleEndData.Count; i++)
        {
            var battleEndData = listPlayerBattleEndData[i];
            if (battleEndData.playerId == userId)
            {
                listPlayerBattleEndData[i] = processChangedData.Invoke(battleEndData);
                return;
            }
        }
        
        {
            var battleEndData = new PlayerBattleEndData {playerId = userId};
            battleEndData = processChangedData.Invoke(battleEndData);
            listPlayerBattleEndData.Add(battleEndData);
        }
    }

    private int ConvertRoundEliminatedToRank(int roundEliminated)
    {
        switch (roundEliminated)
        {
            case 0: return 4;
            case 1: return 3;
            case 2: return 2;
            default: return 0;
        }
    }

    public void UpdatePlayerWinBattleRoyal(string userId)
    {
        UpdatePlayerData(userId, (playerData) =>
        {
            playerData.battleRank = 1;
            return playerData;
        });
    }
    #endregion


    #endregion

    #region Override function
    public override void ProccessWhenOutOfRetry()
    {
    }

    /// <summary>
    /// Logs the analytics event, then sends the built request. On success the reply is marked as
    /// not errored and handed to OnLoadServerDataSuccess. On failure dataModel becomes a fresh
    /// model carrying isError and the error code, and the loader is told loading is complete so
    /// waiters stop.
    /// </summary>
    protected override void CallServerToLoadData()
    {
        analyticAsset.LogEventBattleEndN();
        Quarito.ThetaDataAPI.ThetaDataAPI.GetBattleEndReward(CreateDataBattleEnd(),
            response =>
            {
                response.isError = false;
                OnLoadServerDataSuccess(response);
            }, error =>
            {
                dataModel = new BattleEndRewardModel();
                dataModel.isError = true;
                dataModel.errorCode = (WSErrorCode) error.Code;
                this.ServerDataLoader.LoadDataServerComplete();
            });
    }
    #endregion


    #region Utils
    BattleEndModel CreateDataBattleEnd()
    {
        var data = new BattleEndModel();
        data.matchId = matchfoundDataAsset.RoomId;
        data.operationSystem = SystemInfo.operatingSystem;
        // Seconds elapsed between finding the match and now.
        data.timeInBattle = Utils.GetTimestampSecond() - matchfoundDataAsset.TimeMatchFound;
        if (data.listRoundInfo == null)
        {
            data.listRoundInfo = new List<RoundInfo>();
        }
        else
        {
            data.listRoundInfo.Clear();
        }

        // Round ids are positions in ListGameId starting at 0, so three games give ids 0, 1 and 2.
        var roundId = 0;
        foreach (var gameData in matchfoundDataAsset.ListGameId)
        {
            data.listRoundInfo.Add(new RoundInfo() {roundId = roundId, mapId = gameData.mapId});
            roundId++;
        }

        if (data.listPlayers == null)
        {
            data.listPlayers = new List<PlayerBattleEndData>();
        }
        else
        {
            data.listPlayers.Clear();
        }

        // Each person in the room gets an entry with id and hero data; rank and round results are
        // copied only when local data exists for that user.
        foreach (var player in matchfoundDataAsset.PeopleInRoom)
        {
            var playerItem = new PlayerBattleEndData
            {
                playerId = player.UserId,
                heroId = player.MinionId,
                heroLevel = player.MinionLevel,
            };

            // Find returns a default struct when nothing matches; its playerId is null, so IsEmpty
            // is true and the player keeps rank 0 and no round list.
            var battleEndData = listPlayerBattleEndData.Find( elem => elem.playerId == player.UserId);

            if (battleEndData.listRoundResult == null)
                battleEndData.listRoundResult = new List<RoundResult>();

            if (!battleEndData.IsEmpty())
            {
                playerItem.battleRank = battleEndData.battleRank;
                playerItem.listRoundResult = battleEndData.listRoundResult;
            }
            data.listPlayers.Add(playerItem);
        }

        data.appVersion = QuaritoUnityHttp.VersionStr;

        return data;
    }
    #endregion

}
