using System;
using Quantum;

/// <summary>
/// One round of a match: the map it plays and its difficulty.
/// </summary>
[Serializable]
public class GameDataModel
{
    public int mapId;
    public GameDifficulty gameDifficulty;
}
