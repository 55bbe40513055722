// Stand-in game server (not the real backend): the data service (BASE/data): profile cosmetics, nickname, avatar and frame.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public static class DataService
    {
        private const int ChangeTypeFree = 1;

        public static void Map(GameServer server)
        {
            var data = server.State.Data;

            server.Map("GET", "/data/cosmetics/config", Access.Open, call =>
                call.Query("v") == data.cosmeticProfileConfig.version.ToString() ? new { version = 0 } : data.cosmeticProfileConfig);

            server.Map("GET", "/data/cosmetics/user", Access.Player, call => call.Player.cosmetics);

            server.Map("PUT", "/data/profile/nickname", Access.Player, call =>
            {
                var body = call.Body<JObject>();
                string newName = (string)body["newName"];
                if ((int?)body["changeType"] != ChangeTypeFree)
                {
                    throw ServerState.Bad("unknown change type");
                }
                CheckName(newName, call.Player.nickname, call.State);
                call.Player.nickname = newName;
                if (call.Player.changeNameTickets > 0)
                {
                    call.Player.changeNameTickets--;
                }
                return new { fee = new object() };
            });

            server.Map("PUT", "/data/profile/avatar", Access.Player, call =>
            {
                call.Player.avatar = OwnedProfileCosmetic(call, (int?)call.Body<JObject>()["avatarId"] ?? -1, 0, 10000);
                return new { success = true, code = 0 };
            });

            server.Map("PUT", "/data/profile/avatarFrame", Access.Player, call =>
            {
                call.Player.avatarFrame = OwnedProfileCosmetic(call, (int?)call.Body<JObject>()["avatarFrameId"] ?? -1, 20000, 30000);
                return new { success = true, code = 0 };
            });
        }

        /// <summary>The game's name rules (3–20 characters, no '_', not the current name), and free among the players.</summary>
        public static void CheckName(string name, string currentName, ServerState state)
        {
            if (name == null || name.Length < 3 || name.Length > 20)
            {
                throw ServerState.Bad("Name must have 3 to 20 characters");
            }
            if (name.Contains('_'))
            {
                throw ServerState.Bad("Name cannot contain '_'");
            }
            if (name == currentName)
            {
                throw ServerState.Bad("The new name must differ from the current one");
            }
            var owner = state.FindByName(name);
            if (owner != null && owner.nickname != currentName)
            {
                throw ServerState.Bad("This name is taken");
            }
        }

        /// <summary>A profile cosmetic of the id range (avatars below 10000, frames 20000–29999) the player owns or every player starts with.</summary>
        private static int OwnedProfileCosmetic(Call call, int typeId, int from, int to)
        {
            bool initial = call.State.Data.cosmeticProfileConfig.cosmeticMap.TryGetValue(typeId, out var config) && config.isInitial;
            if (typeId < from || typeId >= to || !(initial || call.Player.cosmetics.Any(c => c.cosmeticProfileInfo.typeId == typeId)))
            {
                throw ServerState.Bad("you do not own this cosmetic: " + typeId);
            }
            return typeId;
        }
    }
}
