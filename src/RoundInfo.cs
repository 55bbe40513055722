using System;

/// <summary>
/// One round of a battle: its index from 0 and the map it was played on.
/// </summary>
[Serializable]
public struct RoundInfo
{
    public int roundId;
    public int mapId;
}
