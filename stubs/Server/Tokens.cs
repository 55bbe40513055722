// Stand-in game server (not the real backend): JWT-shaped access and refresh tokens signed with HMAC-SHA256.
using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public class Tokens
    {
        private const string Header = "{\"alg\":\"HS256\",\"typ\":\"JWT\"}";
        private readonly byte[] secret;

        public Tokens(string secret)
        {
            this.secret = Encoding.UTF8.GetBytes(secret);
        }

        /// <summary>A token for the user of the type ("access" or "refresh"), valid for the seconds given (negative: already expired).</summary>
        public string Issue(string userId, string type, long lifetimeSeconds)
        {
            long exp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + lifetimeSeconds;
            string payload = JsonConvert.SerializeObject(new { sub = userId, exp, typ = type });
            string signed = Encode(Encoding.UTF8.GetBytes(Header)) + "." + Encode(Encoding.UTF8.GetBytes(payload));
            return signed + "." + Sign(signed);
        }

        /// <summary>
        /// The user id of a well-signed token of the type; null when it is not one. expired tells
        /// whether its exp has passed.
        /// </summary>
        public string Read(string token, string type, out bool expired)
        {
            expired = false;
            var parts = (token ?? "").Split('.');
            if (parts.Length != 3 || !CryptographicOperations.FixedTimeEquals(
                    Encoding.ASCII.GetBytes(Sign(parts[0] + "." + parts[1])), Encoding.ASCII.GetBytes(parts[2])))
            {
                return null;
            }
            try
            {
                var payload = JObject.Parse(Encoding.UTF8.GetString(Decode(parts[1])));
                if ((string)payload["typ"] != type || payload["exp"] == null)
                {
                    return null;
                }
                expired = (long)payload["exp"] <= DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                return (string)payload["sub"];
            }
            catch (Exception e) when (e is FormatException || e is JsonException || e is ArgumentException || e is InvalidCastException)
            {
                return null;
            }
        }

        private string Sign(string signed)
        {
            using var hmac = new HMACSHA256(secret);
            return Encode(hmac.ComputeHash(Encoding.ASCII.GetBytes(signed)));
        }

        private static string Encode(byte[] bytes) =>
            Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        private static byte[] Decode(string text)
        {
            string padded = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(padded + new string('=', (4 - padded.Length % 4) % 4));
        }
    }
}
