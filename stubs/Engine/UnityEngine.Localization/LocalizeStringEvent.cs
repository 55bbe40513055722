// Stand-in for Unity Localization's LocalizeStringEvent component (com.unity.localization package): when
// enabled or refreshed it sends its LocalizedString's text to OnUpdateString. The listeners Unity's editor
// would have saved (e.g. the text setter of a TMP_Text) are added by the host.
using UnityEngine.Events;

namespace UnityEngine.Localization.Components
{
    public class LocalizeStringEvent : MonoBehaviour
    {
        [SerializeField] LocalizedString m_StringReference = new LocalizedString();
        [SerializeField] UnityEvent<string> m_UpdateString = new UnityEvent<string>();

        public LocalizedString StringReference
        {
            get => m_StringReference;
            set
            {
                m_StringReference = value;
                if (isActiveAndEnabled) RefreshString();
            }
        }

        public UnityEvent<string> OnUpdateString
        {
            get => m_UpdateString;
            set => m_UpdateString = value;
        }

        /// <summary>Sends the current text to OnUpdateString.</summary>
        public void RefreshString()
        {
            if (m_StringReference == null) return;
            m_UpdateString?.Invoke(m_StringReference.GetLocalizedString());
        }

        protected virtual void OnEnable() => RefreshString();
    }
}
