using System;

/// <summary>
/// What every round-over analytic event reports of a round: its number and result, and how many
/// players and bots played it.
/// </summary>
[Serializable]
public struct BasicRoundOverData
{
    public int roundNumber;
    public bool roundResult;
    public int countPlayerThisRound;
    public int countBotThisRound;
}
