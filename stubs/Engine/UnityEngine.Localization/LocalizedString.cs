// Stand-in for Unity Localization's LocalizedString (com.unity.localization package): a reference to an
// entry of a string table, read from the texts the host registered (StandIn.Localization); a missing entry
// shows its key.
using System;
using UnityEngine.Localization.Tables;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.Localization
{
    [Serializable]
    public class LocalizedString
    {
        [SerializeField] TableReference m_TableReference;
        [SerializeField] TableEntryReference m_TableEntryReference;

        public LocalizedString() { }

        public LocalizedString(TableReference tableReference, TableEntryReference entryReference)
        {
            m_TableReference = tableReference;
            m_TableEntryReference = entryReference;
        }

        public TableReference TableReference
        {
            get => m_TableReference;
            set => m_TableReference = value;
        }

        public TableEntryReference TableEntryReference
        {
            get => m_TableEntryReference;
            set => m_TableEntryReference = value;
        }

        /// <summary>The entry's text: tables are always loaded here, so the handle is already done.</summary>
        public AsyncOperationHandle<string> GetLocalizedStringAsync() => Operations.Done(GetLocalizedString());

        public string GetLocalizedString() => StandIn.Localization.Text(m_TableReference.TableCollectionName, m_TableEntryReference.Key);

        public override string ToString() => $"{m_TableReference.TableCollectionName}/{m_TableEntryReference.Key}";
    }
}
