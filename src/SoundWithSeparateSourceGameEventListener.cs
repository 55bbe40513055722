/*
 * Listens to a SoundGameEventSO while enabled and pairs each sound config with this component's
 * own serialized AudioSource before invoking the UnityEvent. Listeners sharing one event asset can
 * thus play through different sources. Registration follows the same OnEnable and OnDisable
 * pattern as GameEventSOListener, including the OnValidate warning.
 */
using UnityEngine;
using UnityEngine.Events;

public class SoundWithSeparateSourceGameEventListener : MonoBehaviour
{
    [SerializeField] protected SoundGameEventSO GameEvent;
    [SerializeField] protected AudioSource source;

    [SerializeField] protected UnityEvent<SoundConfigWithSource> UnityEventResponse;

    protected void OnEnable()
    {
        if (GameEvent == null)
            return;
        GameEvent.RegisterEvent(TriggerResponses);
    }

    protected void OnDisable()
    {
        if (GameEvent == null)
            return;
        GameEvent.UnRegisterEvent(TriggerResponses);
    }

    [ContextMenu("Trigger Responses")]
    public virtual void TriggerResponses(SoundItemConfig val)
    {
        // A new pair is built on every call, and the AudioSource is passed along even if it is
        // unassigned.
        var struceSourcebData = new SoundConfigWithSource()
        {
            Config = val,
            Source = source
        };
        UnityEventResponse.Invoke(struceSourcebData);
    }

    private void OnValidate()
    {
        if (GameEvent == null)
            Debug.LogWarning("GameEvent is not config yet!");
    }
}
