// Stand-in game server (not the real backend): the admin calls of the rivals service (admin token only).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public static class AdminService
    {
        /// <summary>The DEFAULT item type the admin panel sends for a crate of the evolve currency.</summary>
        private const int EnhanceCrate = 1;

        public static void Map(GameServer server)
        {
            server.Map("POST", "/rivals/inventory/admin/send", Access.Admin, call =>
            {
                var body = call.Body<JObject>();
                var player = call.Target((string)body["userId"]);
                var items = body["inventories"]?.ToObject<List<Item>>() ?? throw ServerState.Bad("inventories are needed");
                foreach (var item in items.Where(i => i.kind == Kind.Default && i.type == EnhanceCrate))
                {
                    item.kind = Kind.Currency;
                    item.type = call.State.Data.evolveCurrency;
                }
                foreach (var item in items)
                {
                    bool known = item.kind == Kind.Minion ? call.State.FindSkin(item.type) != null : call.State.FindConfig(item.kind, item.type) != null;
                    if (!known || (item.kind == Kind.Minion ? item.amount < 0 : ServerState.Amount(player, item.kind, item.type) + item.amount < 0))
                    {
                        throw ServerState.Bad($"cannot send item {item.kind}/{item.type} x{item.amount}");
                    }
                }
                var added = new List<Item>();
                foreach (var item in items)
                {
                    for (int i = 0; item.kind == Kind.Minion && i < item.amount; i++)
                    {
                        call.State.NewMinion(player, item.type);
                    }
                    if (item.kind != Kind.Minion)
                    {
                        ServerState.AddItem(player, item.kind, item.type, item.amount);
                    }
                    added.Add(new Item { kind = item.kind, type = item.type, amount = item.amount });
                }
                return added;
            });

            server.Map("POST", "/rivals/ranking-reward/admin/updatetrophy", Access.Admin, call =>
            {
                var body = call.Body<JObject>();
                var player = call.Target((string)body["userId"]);
                player.trophy = Math.Max(0, player.trophy + ((int?)body["trophy"] ?? 0));
                return null;
            });

            server.Map("POST", "/rivals/battle-reward/admin/setfindmatchinfo", Access.Admin, call =>
            {
                var body = call.Body<JObject>();
                var player = call.Target((string)body["userId"]);
                player.stats.battle = Math.Max(0, (int?)body["battle"] ?? player.stats.battle);
                player.trophySearch = (int?)body["trophySearch"] ?? player.trophySearch;
                return null;
            });

            server.Map("POST", "/rivals/minion/admin/unlock", Access.Admin, call =>
            {
                var player = call.Target((string)call.Body<JObject>()["userId"]);
                foreach (var skin in call.State.Data.minionConfigs.minions.SelectMany(h => h.skins))
                {
                    if (player.minions.All(m => m.skinId != skin.id))
                    {
                        call.State.NewMinion(player, skin.id);
                    }
                }
                return null;
            });
        }
    }
}
