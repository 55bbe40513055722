// Stand-in game server (not the real backend): the leaderboard service (BASE/leaderboard), ranked from all players
// with a score (a player with none yet is not on the board: rank 0).
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace StandInServer
{
    public static class LeaderboardService
    {
        /// <summary>The game's board names: TRTrophy_{season} or TRMinion_{season}, or TRTrophy-{season}_{country} for one country.</summary>
        private static readonly Regex BoardName = new Regex(@"^(TRTrophy|TRMinion)(?:_\d+|-\d+_(\w+))$");

        public static void Map(GameServer server)
        {
            server.Map("GET", "/leaderboard/leaderboard", Access.Player, call =>
            {
                var match = BoardName.Match(call.Query("lbType"));
                int pageNumber = call.QueryInt("pageNumber");
                int pageSize = call.QueryInt("pageSize");
                if (!match.Success || pageNumber < 1 || pageSize < 1 || pageSize > 100)
                {
                    throw ServerState.Bad("unknown board or bad page");
                }
                bool byTrophy = match.Groups[1].Value == "TRTrophy";
                string country = match.Groups[2].Success ? match.Groups[2].Value : null;
                Func<Player, int> score = p => byTrophy ? p.trophy : p.minions.Count;
                var ranked = call.State.Players
                    .Where(p => score(p) > 0 && (country == null || string.Equals(p.country, country, StringComparison.OrdinalIgnoreCase)))
                    .OrderByDescending(score).ThenBy(p => p.nickname, StringComparer.Ordinal)
                    .Select((p, i) => Entry(call.State, p, score(p), i + 1))
                    .ToList();
                var mine = ranked.FirstOrDefault(e => e.profileInfo.userId == call.Player.id)
                           ?? Entry(call.State, call.Player, score(call.Player), 0);
                return new
                {
                    entries = ranked.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList(),
                    mineLb = mine,
                    total = ranked.Count,
                };
            });
        }

        private static LeaderboardEntry Entry(ServerState state, Player p, int score, int rank) => new LeaderboardEntry
        {
            profileInfo = new LeaderboardProfile
            {
                userId = p.id,
                username = p.nickname,
                trophy = p.trophy,
                trophyLevel = state.Data.rankingRewardConfigs.rewardConfig[state.MilestoneIndex(p.trophy)].id / 10000,
                avatarId = p.avatar,
                frameId = p.avatarFrame,
                guildName = "",
                country = p.country,
            },
            score = score,
            rank = rank,
        };

        private class LeaderboardEntry
        {
            public LeaderboardProfile profileInfo;
            public int score;
            public int rank;
        }

        private class LeaderboardProfile
        {
            public string userId;
            public string username;
            public int trophy;
            public int trophyLevel;
            public int avatarId;
            public int frameId;
            public string guildName;
            public string country;
        }
    }
}
