// Stand-in for ExitGames.Client.Photon.Hashtable (Photon's client library): the key-value table of
// room properties and event contents, a Dictionary<object, object> whose indexer gives null for a
// key it does not hold.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    /// <summary>Photon's property table; reading a missing key gives null instead of throwing.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public Hashtable()
        {
        }

        public Hashtable(int capacity) : base(capacity)
        {
        }

        /// <summary>The value stored under the key, or null when there is none.</summary>
        public new object this[object key]
        {
            get => key != null && TryGetValue(key, out var value) ? value : null;
            set => base[key] = value;
        }

        /// <summary>A new table with the same entries (the values are not copied).</summary>
        internal Hashtable Copy()
        {
            var copy = new Hashtable(Count);
            foreach (var entry in this) copy.Add(entry.Key, entry.Value);
            return copy;
        }
    }
}
