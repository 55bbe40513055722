/*
 * Reads a JSON web token's payload claims without checking its signature, and says whether its
 * "exp" claim falls within a margin of now. DecodePayload base64url-decodes the middle part and
 * parses it with the settable JsonSerializer. IsTokenExpire builds on DecodePayload and treats any
 * read failure as expired.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FishNet.Quarito.JWT
{
    /// <summary>
    /// Reads the claims of a JSON web token (header.payload.signature, base64url); the signature is
    /// the server's to check.
    /// </summary>
    public static class JsonWebToken
    {
        /// <summary>
        /// Public and settable, so every decode uses whatever serializer is assigned here.
        /// </summary>
        public static IJsonSerializer JsonSerializer = new DefaultJsonSerializer();

        public static Dictionary<string, object> DecodePayload(string token)
        {
            var parts = token.Split('.');
            // Two or four parts throw ArgumentException, which IsTokenExpire reads as expired.
            if (parts.Length != 3)
            {
                throw new ArgumentException("Token must consist of 3 delimited by dot parts");
            }
            return JsonSerializer.Deserialize<Dictionary<string, object>>(Encoding.UTF8.GetString(Base64UrlDecode(parts[1])));
        }

        /// <summary>
        /// True when the token expires within secondsBeforeExpire from now, has no expiry, or cannot
        /// be read.
        /// </summary>
        public static bool IsTokenExpire(string token, int secondsBeforeExpire)
        {
            try
            {
                var payload = DecodePayload(token);
                if (payload == null || !payload.TryGetValue("exp", out var exp))
                {
                    return true;
                }
                long expireAt = Convert.ToInt64(exp);
                // For example, exp 1000, now 940 and a margin of 60 give 60 <= 60, so the token
                // already counts as expired.
                return expireAt - DateTimeOffset.UtcNow.ToUnixTimeSeconds() <= secondsBeforeExpire;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is Newtonsoft.Json.JsonException || e is InvalidCastException)
            {
                return true;
            }
        }

        private static byte[] Base64UrlDecode(string input)
        {
            var output = input.Replace('-', '+').Replace('_', '/');
            // Base64url drops padding, so a remainder of 2 needs "==" and 3 needs "=". A remainder
            // of 1 stays invalid, and FromBase64String throws FormatException.
            switch (output.Length % 4)
            {
                case 2: output += "=="; break;
                case 3: output += "="; break;
            }
            return Convert.FromBase64String(output);
        }
    }
}
