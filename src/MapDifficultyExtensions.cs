using Core.Proto;
using Quantum;

/// <summary>
/// The match-making map difficulty as the simulation's difficulty; no difficulty plays as easy.
/// </summary>
public static class MapDifficultyExtensions
{
    public static GameDifficulty ToQuantumDifficulty(this MapDifficultyEnum difficulty)
    {
        switch (difficulty)
        {
            case MapDifficultyEnum.Medium:
                return GameDifficulty.Medium;
            case MapDifficultyEnum.Hard:
                return GameDifficulty.Hard;
            default:
                return GameDifficulty.Easy;
        }
    }
}
