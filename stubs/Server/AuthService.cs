// Stand-in game server (not the real backend): the auth service (BASE/auth): sign-in by name, tokens, email codes and account link.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public static class AuthService
    {
        public static void Map(GameServer server)
        {
            server.Map("POST", "/auth/standin/signin", Access.Open, call =>
            {
                string name = (string)call.Body<JObject>()["name"];
                var player = call.State.FindByName(name);
                if (player == null)
                {
                    DataService.CheckName(name, null, call.State);
                    player = call.State.CreatePlayer(name);
                }
                return server.IssueTokens(player.id);
            });

            server.Map("POST", "/auth/token/refresh", Access.Open, call =>
            {
                string userId = server.Tokens.Read((string)call.Body<JObject>()["refreshToken"], "refresh", out bool expired);
                if (userId == null || expired || call.State.FindById(userId) == null)
                {
                    throw ServerState.Fail(401, ErrorCode.Error, expired ? "refresh token expired" : "invalid refresh token");
                }
                return server.IssueTokens(userId);
            });

            server.Map("GET", "/auth/token/login", Access.Player, call => new { userId = call.Player.id });

            server.Map("POST", "/auth/code/send", Access.Open, call =>
            {
                string email = ((string)call.Body<JObject>()["email"])?.Trim();
                if (string.IsNullOrEmpty(email) || !email.Contains('@'))
                {
                    throw ServerState.Bad("an email address is needed");
                }
                string code = call.State.Random.Next(100000, 1000000).ToString(CultureInfo.InvariantCulture);
                call.State.Outbox[email] = code;
                Console.WriteLine($"[stand-in mail] to {email}: your code is {code}");
                return null;
            });

            server.Map("POST", "/auth/account/link", Access.Player, call =>
            {
                var body = call.Body<JObject>();
                string email = ((string)body["email"])?.Trim() ?? "";
                string code = body["code"]?.ToString();
                var owner = call.State.Players.FirstOrDefault(p => string.Equals(p.email, email, StringComparison.OrdinalIgnoreCase));
                if (owner != null && owner != call.Player)
                {
                    throw ServerState.Fail(400, ErrorCode.EmailIsExist, "this email is linked to another account");
                }
                if (!string.IsNullOrEmpty(call.Player.email) && owner != call.Player)
                {
                    throw ServerState.Bad("this account is already linked to an email");
                }
                if (code == null || call.State.LastCodeFor(email) != code)
                {
                    throw ServerState.Fail(400, ErrorCode.InvalidCode, "wrong code");
                }
                call.State.Outbox.Remove(email);
                call.Player.email = email;
                return null;
            });
        }
    }
}
