// Stand-in game server (not the real backend): the in-memory state seeded from the data file, and the rules shared by the services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace StandInServer
{
    /// <summary>
    /// All the server knows. Every request runs under Sync; tests read it between requests (or
    /// under Sync).
    /// </summary>
    public class ServerState
    {
        public readonly object Sync = new object();
        public readonly GameData Data;
        public List<Player> Players => Data.players;
        /// <summary>The mails the server sent: the sign-in codes, last one per email.</summary>
        public readonly Dictionary<string, string> Outbox = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The analytics events accepted, in order.</summary>
        public readonly List<AnalyticEvent> Events = new List<AnalyticEvent>();
        /// <summary>Every request served, as "METHOD /path", in order.</summary>
        public readonly List<string> Requests = new List<string>();
        public readonly Random Random;
        private int nextId = 5000;

        public ServerState(string dataFile)
        {
            Data = JsonConvert.DeserializeObject<GameData>(File.ReadAllText(dataFile));
            Random = new Random(Data.seed);
            foreach (var player in Players)
            {
                foreach (var minion in player.minions)
                {
                    Normalize(minion);
                }
                player.createdAt ??= Now();
                player.updatedAt ??= player.createdAt;
            }
            Check();
        }

        public Player FindByName(string nickname) =>
            Players.FirstOrDefault(p => string.Equals(p.nickname, nickname, StringComparison.OrdinalIgnoreCase));

        public Player FindById(string id) => Players.FirstOrDefault(p => p.id == id);

        public string LastCodeFor(string email) => Outbox.TryGetValue(email ?? "", out var code) ? code : null;

        public static ApiException Fail(int status, int code, string message) => new ApiException(status, code, message);

        public static ApiException Bad(string message) => new ApiException(400, ErrorCode.Error, message);

        public string NewId(string prefix) => prefix + (++nextId).ToString(CultureInfo.InvariantCulture);

        public static string Now() => DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);

        /// <summary>A new player with the starter data and the given nickname.</summary>
        public Player CreatePlayer(string nickname)
        {
            var player = JsonConvert.DeserializeObject<Player>(JsonConvert.SerializeObject(Data.starter));
            player.id = NewId("u");
            player.nickname = nickname;
            player.createdAt = player.updatedAt = Now();
            var skins = player.minions.Select(m => m.skinId).ToList();
            player.minions.Clear();
            foreach (var skin in skins)
            {
                NewMinion(player, skin);
            }
            player.selectedMinion = player.minions.FirstOrDefault()?.id;
            foreach (var item in player.cosmetics)
            {
                item.id = NewId("c");
            }
            Players.Add(player);
            return player;
        }

        public SkinConfig FindSkin(int skinId) =>
            Data.minionConfigs.minions.SelectMany(h => h.skins).FirstOrDefault(s => s.id == skinId);

        public Minion NewMinion(Player player, int skinId)
        {
            if (FindSkin(skinId) == null)
            {
                throw Bad("no such skin: " + skinId);
            }
            var minion = new Minion { id = NewId("m"), skinId = skinId, maxBattleCap = Data.newMinionBattleCap };
            Normalize(minion);
            player.minions.Add(minion);
            return minion;
        }

        private void Normalize(Minion minion)
        {
            minion.skinRarity = FindSkin(minion.skinId)?.rarity ?? -1;
            minion.cosmeticUsing.SkinID = minion.skinId;
        }

        public InventoryConfig FindConfig(int kind, int type) =>
            Data.inventoryConfigs.inventories.FirstOrDefault(c => c.kind == kind && c.type == type);

        public static long Amount(Player player, int kind, int type) =>
            player.inventory.FirstOrDefault(i => i.kind == kind && i.type == type)?.amount ?? 0;

        /// <summary>Adds (or with a negative amount takes) an inventory item; never below zero.</summary>
        public static void AddItem(Player player, int kind, int type, long amount)
        {
            var item = player.inventory.FirstOrDefault(i => i.kind == kind && i.type == type);
            if (item == null)
            {
                item = new Item { kind = kind, type = type };
                player.inventory.Add(item);
            }
            if (item.amount + amount < 0)
            {
                throw Bad($"not enough of item {kind}/{type}");
            }
            item.amount += amount;
            player.updatedAt = Now();
        }

        /// <summary>
        /// Gives a reward of any kind to the player and answers it as the client's SystemRewardData.
        /// </summary>
        public Reward Grant(Player player, int kind, int itemId, long amount)
        {
            switch (kind)
            {
                case Kind.Minion:
                    return new Reward { kind = kind, data = NewMinion(player, itemId) };
                case Kind.CosmeticProfile:
                    if (!Data.cosmeticProfileConfig.cosmeticMap.TryGetValue(itemId, out var profileConfig))
                    {
                        throw Bad("no such profile cosmetic: " + itemId);
                    }
                    player.cosmetics.Add(new ProfileItem { id = NewId("c"), cosmeticProfileInfo = { typeId = itemId } });
                    return new Reward { kind = kind, data = new { kind, type = itemId, prop = new { profileConfig.rarity } } };
                case Kind.Currency:
                case Kind.CosmeticAddIn:
                case Kind.Box:
                    if (FindConfig(kind, itemId) == null)
                    {
                        throw Bad($"no such item: {kind}/{itemId}");
                    }
                    AddItem(player, kind, itemId, amount);
                    return new Reward { kind = kind, data = new Item { kind = kind, type = itemId, amount = amount } };
                default:
                    throw Bad("no such reward kind: " + kind);
            }
        }

        /// <summary>The index of the last milestone the trophies reach (0 below the first).</summary>
        public int MilestoneIndex(int trophy)
        {
            var rewards = Data.rankingRewardConfigs.rewardConfig;
            int index = 0;
            for (int i = 0; i < rewards.Count; i++)
            {
                if (rewards[i].trophyPoint <= trophy)
                {
                    index = i;
                }
            }
            return index;
        }

        /// <summary>Refuses a data file whose ids do not meet across its catalogues.</summary>
        private void Check()
        {
            var errors = new List<string>();
            foreach (var player in Players.Append(Data.starter))
            {
                errors.AddRange(player.minions.Where(m => FindSkin(m.skinId) == null).Select(m => $"{player.nickname}: skin {m.skinId}"));
                errors.AddRange(player.inventory.Where(i => FindConfig(i.kind, i.type) == null).Select(i => $"{player.nickname}: item {i.kind}/{i.type}"));
                errors.AddRange(player.cosmetics.Where(c => !Data.cosmeticProfileConfig.cosmeticMap.ContainsKey(c.cosmeticProfileInfo.typeId))
                    .Select(c => $"{player.nickname}: profile cosmetic {c.cosmeticProfileInfo.typeId}"));
            }
            foreach (var box in Data.boxes)
            {
                errors.AddRange(box.cosmetics.Where(id => FindConfig(Kind.CosmeticAddIn, id) == null).Select(id => $"box {box.type}: cosmetic {id}"));
                errors.AddRange(box.minionSkins.Where(id => FindSkin(id) == null).Select(id => $"box {box.type}: skin {id}"));
            }
            foreach (var milestone in Data.rankingRewardConfigs.rewardConfig.Where(m => m.amount > 0))
            {
                bool known = milestone.systemRewardType switch
                {
                    Kind.Minion => FindSkin(milestone.itemId) != null,
                    Kind.CosmeticProfile => Data.cosmeticProfileConfig.cosmeticMap.ContainsKey(milestone.itemId),
                    _ => FindConfig(milestone.systemRewardType, milestone.itemId) != null,
                };
                if (!known)
                {
                    errors.Add($"milestone {milestone.id}: item {milestone.systemRewardType}/{milestone.itemId}");
                }
            }
            if (errors.Count > 0)
            {
                throw new InvalidDataException("data file ids do not meet: " + string.Join("; ", errors));
            }
        }
    }
}
