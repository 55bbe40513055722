// Stand-in game server (not the real backend): the analytics service (BASE/analytics, signed events) and the remote config (BASE/remote/config).
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace StandInServer
{
    public static class AnalyticsService
    {
        public static void Map(GameServer server)
        {
            server.Map("GET", "/remote/config", Access.Open, call => call.State.Data.remoteConfig);

            server.Map("POST", "/analytics/event", Access.Open, call =>
            {
                var e = call.Body<AnalyticEvent>();
                if (string.IsNullOrEmpty(e.eventName))
                {
                    throw ServerState.Bad("eventName is needed");
                }
                var signed = new StringBuilder(e.timeStamp.ToString(CultureInfo.InvariantCulture));
                foreach (var param in e.eventParams ?? new())
                {
                    signed.Append(param.value);
                }
                if (e.thetan != Hash(signed.ToString(), call.State.Data.analyticsKey))
                {
                    throw ServerState.Fail(400, ErrorCode.ApiResultInvalid, "the event's hash does not match");
                }
                call.State.Events.Add(e);
                Console.WriteLine($"[stand-in analytics] {e.eventName} from {e.userId}: " + string.Join(", ", (e.eventParams ?? new()).Select(p => p.key + "=" + p.value)));
                return null;
            });
        }

        /// <summary>The client's hash: SHA-256 of input + key, as lowercase hex.</summary>
        public static string Hash(string input, string key)
        {
            var bytes = SHA256.HashData(Encoding.UTF8.GetBytes(input + key));
            return Convert.ToHexStringLower(bytes);
        }
    }
}
