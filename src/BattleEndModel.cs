using System;
using System.Collections.Generic;

/// <summary>
/// The battle-end report sent for the reward: the match, its rounds and every player's result.
/// </summary>
[Serializable]
public struct BattleEndModel
{
    public string matchId;
    public string operationSystem;
    public string appVersion;
    /// <summary>
    /// Seconds from match found to the report.
    /// </summary>
    public int timeInBattle;
    public List<RoundInfo> listRoundInfo;
    public List<PlayerBattleEndData> listPlayers;
}
