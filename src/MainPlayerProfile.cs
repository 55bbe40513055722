/*
 * Player profile and battle statistics deserialized from server JSON through Newtonsoft. The
 * userId, battleStats and battleCount fields are mapped from differently named keys, and the other
 * fields map by their own names.
 */
using System;
using Newtonsoft.Json;

[Serializable]
public struct MainPlayerProfile : ICustomDefaultable<MainPlayerProfile>
{
    [JsonProperty("id")]
    public string userId;
    public string email;
    public string nickname;
    public string country;
    public string address;
    public int avatar;
    public int avatarFrame;
    public int changeNameTickets;

    [JsonProperty("stats")]
    public BattleStatistics battleStats;

    /// <summary>
    /// A profile with no user id counts as empty, whatever the other fields hold.
    /// </summary>
    public bool IsEmpty()
    {
        return string.IsNullOrEmpty(userId);
    }

    /// <summary>
    /// Only the id, nickname, avatar, frame and tickets are reset. The email, country, address and
    /// stats keep their current values.
    /// </summary>
    public MainPlayerProfile SetDefault()
    {
        userId = string.Empty;
        nickname = string.Empty;
        avatar = 0;
        avatarFrame = 20001;
        changeNameTickets = 0;
        return this;
    }
}

[Serializable]
public struct BattleStatistics
{
    [JsonProperty("battle")]
    public int battleCount;
    public int victory;
    public int streak;
    public int curStreak;
    public int winRound;

    public override string ToString()
    {
        // winRound is not included in this text.
        return $"BattleCount: {battleCount}, Victory: {victory}, Streak: {streak}, CurStreak: {curStreak}";
    }
}
