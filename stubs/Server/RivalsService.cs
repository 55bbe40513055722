// Stand-in game server (not the real backend): the rivals service (BASE/rivals): version, profile, inventory and boxes, trophy road, heroes, battle end.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public static class RivalsService
    {
        public static void Map(GameServer server)
        {
            var data = server.State.Data;

            server.Map("GET", "/rivals/ingame/version", Access.Open, call => new
            {
                data.version.supportedVersions,
                data.version.maintenance,
            });

            server.Map("GET", "/rivals/config/findmatchconfig", Access.Open, call => data.tutorialBattle);

            server.Map("GET", "/rivals/profile", Access.Player, call =>
            {
                var p = call.Player;
                return new { id = p.id, p.email, p.nickname, p.country, p.address, p.avatar, p.avatarFrame, p.changeNameTickets, p.stats };
            });

            server.Map("GET", "/rivals/inventory/configs", Access.Open, call => data.inventoryConfigs);

            server.Map("GET", "/rivals/inventory", Access.Player, call => new
            {
                id = "inv-" + call.Player.id,
                call.Player.createdAt,
                call.Player.updatedAt,
                inventories = call.Player.inventory.ToDictionary(i => $"{i.kind}-{i.type}"),
            });

            server.Map("POST", "/rivals/rivals-box/openbox", Access.Player, call => OpenBox(call, (int?)call.Body<JObject>()["boxType"] ?? -1));

            server.Map("GET", "/rivals/ranking-reward/configs", Access.Open, call =>
                call.Query("version") == data.rankingRewardConfigs.version ? new { version = "" } : data.rankingRewardConfigs);

            server.Map("GET", "/rivals/ranking-reward", Access.Player, call => new { call.Player.trophy, rewards = call.Player.claimedRewards });

            server.Map("POST", "/rivals/ranking-reward/claimreward", Access.Player, call =>
            {
                int rewardId = (int?)call.Body<JObject>()["rewardId"] ?? -1;
                var milestone = data.rankingRewardConfigs.rewardConfig.FirstOrDefault(m => m.id == rewardId)
                                ?? throw ServerState.Bad("no such milestone: " + rewardId);
                if (milestone.amount <= 0 || milestone.systemRewardType == Kind.Default)
                {
                    throw ServerState.Bad("this milestone has no reward");
                }
                if (call.Player.trophy < milestone.trophyPoint)
                {
                    throw ServerState.Bad("this milestone is not reached yet");
                }
                if (call.Player.claimedRewards.Contains(rewardId))
                {
                    throw ServerState.Bad("this milestone is claimed already");
                }
                var reward = call.State.Grant(call.Player, milestone.systemRewardType, milestone.itemId, milestone.amount);
                call.Player.claimedRewards.Add(rewardId);
                return reward;
            });

            server.Map("GET", "/rivals/minion/configs", Access.Open, call => data.minionConfigs);

            server.Map("GET", "/rivals/minion", Access.Player, call => new { minions = call.Player.minions });

            server.Map("GET", "/rivals/minion/selected", Access.Player, call =>
                (object)call.Player.minions.FirstOrDefault(m => m.id == call.Player.selectedMinion) ?? new object());

            server.Map("POST", "/rivals/minion/select", Access.Player, call =>
            {
                var minion = Owned(call, (string)call.Body<JObject>()["minionId"]);
                call.Player.selectedMinion = minion.id;
                return minion;
            });

            server.Map("POST", "/rivals/minion/evolve", Access.Player, call =>
            {
                var body = call.Body<JObject>();
                return Evolve(call, Owned(call, (string)body["minionId"]), (int?)body["cosmeticId"] ?? -1);
            });

            server.Map("POST", "/rivals/battle-reward/battleend", Access.Player, call => BattleEnd(call, call.Body<BattleEnd>()));
        }

        private static Minion Owned(Call call, string minionId) =>
            call.Player.minions.FirstOrDefault(m => m.id == minionId) ?? throw ServerState.Bad("you do not own this hero: " + minionId);

        /// <summary>Takes one box of the type and gives its rewards: currency, a cosmetic, maybe a hero not owned yet.</summary>
        private static List<Reward> OpenBox(Call call, int boxType)
        {
            var state = call.State;
            var box = state.Data.boxes.FirstOrDefault(b => b.type == boxType) ?? throw ServerState.Bad("no such box type: " + boxType);
            if (ServerState.Amount(call.Player, Kind.Box, boxType) < 1)
            {
                throw ServerState.Bad("you have no box of this type");
            }
            ServerState.AddItem(call.Player, Kind.Box, boxType, -1);
            var rewards = new List<Reward>
            {
                state.Grant(call.Player, Kind.Currency, box.currency, state.Random.Next(box.currencyMin, box.currencyMax + 1)),
                state.Grant(call.Player, Kind.CosmeticAddIn, box.cosmetics[state.Random.Next(box.cosmetics.Count)], 1),
            };
            var newSkins = box.minionSkins.Where(s => call.Player.minions.All(m => m.skinId != s)).ToList();
            if (newSkins.Count > 0 && state.Random.NextDouble() < box.minionChance)
            {
                rewards.Add(state.Grant(call.Player, Kind.Minion, newSkins[state.Random.Next(newSkins.Count)], 1));
            }
            return rewards;
        }

        /// <summary>
        /// The game's evolve rule: a hero at exactly the slot's level, below the max level, spends one
        /// of the cosmetic and startCost + (level-1)*intervalCost of the evolve currency for its skin
        /// rarity; it goes up a level with the cosmetic in the slot.
        /// </summary>
        private static Minion Evolve(Call call, Minion minion, int cosmeticId)
        {
            var data = call.State.Data;
            var slot = data.addInSlots.FirstOrDefault(s => s.idBase == cosmeticId / 1000000);
            if (slot == null || call.State.FindConfig(Kind.CosmeticAddIn, cosmeticId) == null)
            {
                throw ServerState.Bad("no such cosmetic: " + cosmeticId);
            }
            if (ServerState.Amount(call.Player, Kind.CosmeticAddIn, cosmeticId) < 1)
            {
                throw ServerState.Bad("you do not own this cosmetic");
            }
            if (minion.level >= data.minionConfigs.maxLevel)
            {
                throw ServerState.Bad("this hero is at the maximum level");
            }
            if (minion.level != slot.heroLevelRequired)
            {
                throw ServerState.Bad(minion.level < slot.heroLevelRequired
                    ? $"this slot needs hero level {slot.heroLevelRequired}"
                    : "this slot is filled already");
            }
            var price = data.minionConfigs.evolveConfig.listConfig.FirstOrDefault(c => c.rarity == minion.skinRarity)
                        ?? throw ServerState.Bad("no evolve price for this skin rarity");
            int cost = price.startCost + (minion.level - 1) * price.intervalCost;
            if (ServerState.Amount(call.Player, Kind.Currency, data.evolveCurrency) < cost)
            {
                throw ServerState.Bad("not enough currency to evolve");
            }
            ServerState.AddItem(call.Player, Kind.CosmeticAddIn, cosmeticId, -1);
            ServerState.AddItem(call.Player, Kind.Currency, data.evolveCurrency, -cost);
            SetSlot(minion.cosmeticUsing, slot.slot, cosmeticId);
            minion.level++;
            return minion;
        }

        private static void SetSlot(CosmeticSlots slots, string slot, int cosmeticId)
        {
            switch (slot)
            {
                case nameof(CosmeticSlots.GlowID): slots.GlowID = cosmeticId; break;
                case nameof(CosmeticSlots.FootprintID): slots.FootprintID = cosmeticId; break;
                case nameof(CosmeticSlots.DanceID): slots.DanceID = cosmeticId; break;
                case nameof(CosmeticSlots.BackBlingID): slots.BackBlingID = cosmeticId; break;
                case nameof(CosmeticSlots.FlyCraftID): slots.FlyCraftID = cosmeticId; break;
                default: throw new InvalidOperationException("unknown add-in slot " + slot);
            }
        }

        /// <summary>
        /// Trophies and exp by the caller's battle rank (trophies never below 0), the battle counted
        /// once per match, the stats and the hero's battle cap updated.
        /// </summary>
        private static object BattleEnd(Call call, BattleEnd report)
        {
            var p = call.Player;
            var data = call.State.Data;
            if (string.IsNullOrEmpty(report.matchId))
            {
                throw ServerState.Bad("matchId is needed");
            }
            var mine = report.listPlayers?.FirstOrDefault(x => x.playerId == p.id) ?? throw ServerState.Bad("you are not in this battle");
            if (p.matches.Contains(report.matchId))
            {
                throw ServerState.Bad("this battle is reported already");
            }
            p.matches.Add(report.matchId);
            int trophy = Math.Max(data.trophyByRank.GetValueOrDefault(mine.battleRank), -p.trophy);
            int exp = data.expByRank.GetValueOrDefault(mine.battleRank);
            p.trophy += trophy;
            p.exp += exp;
            p.stats.battle++;
            p.stats.winRound += mine.listRoundResult?.Count(r => r.result) ?? 0;
            p.stats.curStreak = mine.battleRank == 1 ? p.stats.curStreak + 1 : 0;
            p.stats.victory += mine.battleRank == 1 ? 1 : 0;
            p.stats.streak = Math.Max(p.stats.streak, p.stats.curStreak);
            var hero = p.minions.FirstOrDefault(m => m.id == mine.heroId);
            if (hero != null && hero.battleCap < hero.maxBattleCap)
            {
                hero.battleCap++;
            }
            int userRanking = 1 + call.State.Players.Count(o => o.trophy > p.trophy);
            return new { exp, trophy, userRanking, battleNumber = p.stats.battle };
        }
    }
}
