using Quarito.ThetaLeaderboardAPI;

/// <summary>
/// A leaderboard row view: the player's own placeholder before any data, and a filled entry.
/// </summary>
public interface ILeaderboardItemViewable
{
    void SetDefaultUI(string userName, int avatarId, int frameId);
    void SetupView(LBDataModel data, bool isMine);
}
