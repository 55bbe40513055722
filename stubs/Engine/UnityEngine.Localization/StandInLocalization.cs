// Stand-in for Unity Localization's string tables (com.unity.localization package): the host registers the
// texts of table entries here; LocalizedString reads them, and an entry with no text shows its key.
using System.Collections.Generic;

namespace StandIn
{
    public static class Localization
    {
        static readonly Dictionary<(string table, string entry), string> texts = new Dictionary<(string, string), string>();

        /// <summary>Sets the text of an entry of a string table (its collection name).</summary>
        public static void Register(string table, string entry, string text) => texts[(table ?? "", entry ?? "")] = text;

        /// <summary>Forgets every registered text.</summary>
        public static void Clear() => texts.Clear();

        /// <summary>The entry's text, or the entry's key when none is registered.</summary>
        public static string Text(string table, string entry) =>
            texts.TryGetValue((table ?? "", entry ?? ""), out var text) ? text : entry ?? "";
    }
}
