/*
 * Links a void event asset to an inspector-configured UnityEvent: while enabled it registers
 * TriggerResponses with the asset so each raise invokes the responses, and it unregisters on
 * disable.
 */
using UnityEngine;
using UnityEngine.Events;

public class GameEventVoidSOListener : MonoBehaviour
{
    [SerializeField] protected GameEventVoidSO GameEvent;
    [SerializeField] protected UnityEvent UnityEventResponse;

    protected void OnEnable()
    {
        if (GameEvent is null)
        {
            return;
        }
        GameEvent.RegisterEvent(TriggerResponses);
    }
    
    protected void OnDisable()
    {
        if (GameEvent is null)
        {
            return;
        }
        GameEvent.UnRegisterEvent(TriggerResponses);
    }
    
    /// <summary>
    /// Lets the responses be fired from the component's editor context menu without raising the
    /// event.
    /// </summary>
    [ContextMenu("Trigger Responses")]
    public virtual void TriggerResponses()
	{
        UnityEventResponse.Invoke();
	}

    private void OnValidate()
    {
        if (GameEvent is null)
        {
            Debug.LogWarning("GameEvent is not config yet!");
        }
    }
}
