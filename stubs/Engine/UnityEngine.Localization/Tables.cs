// Stand-in for Unity Localization's table references (com.unity.localization package): which string table
// (by collection name) and which entry (by key) a LocalizedString reads, set from plain strings.
using System;

namespace UnityEngine.Localization.Tables
{
    [Serializable]
    public struct TableReference
    {
        [SerializeField] string m_TableCollectionName;

        public string TableCollectionName => m_TableCollectionName ?? "";

        public static implicit operator TableReference(string tableCollectionName) => new TableReference { m_TableCollectionName = tableCollectionName };

        public override string ToString() => $"TableReference({TableCollectionName})";
    }

    [Serializable]
    public struct TableEntryReference
    {
        [SerializeField] string m_Key;

        public string Key => m_Key ?? "";

        public static implicit operator TableEntryReference(string key) => new TableEntryReference { m_Key = key };

        public override string ToString() => $"TableEntryReference({Key})";
    }
}
