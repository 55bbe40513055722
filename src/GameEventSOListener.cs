/*
 * Base component that registers TriggerResponses with the serialized event asset while the
 * component is enabled, and relays each payload to the serialized UnityEvent. OnEnable and
 * OnDisable pair the register and unregister calls, so a disabled component stops receiving. When
 * no asset is assigned, both calls are skipped and OnValidate warns in the editor.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public abstract class GameEventSOListener<T,GE,UER> : MonoBehaviour
where GE: GameEventSO<T>
    where UER: UnityEvent<T>
{
    [SerializeField] protected GE GameEvent;

    [SerializeField] protected UER UnityEventResponse;
    
    protected void OnEnable()
    {
        if(GameEvent == null)
            return;
        GameEvent.RegisterEvent(TriggerResponses);
    }

    protected void OnDisable()
    {
        if(GameEvent == null)
            return;
        GameEvent.UnRegisterEvent(TriggerResponses);
    }

    [ContextMenu("Trigger Responses")]
    public virtual void TriggerResponses(T val)
    {
        UnityEventResponse.Invoke(val);
    }
    private void OnValidate()
    {
        if(GameEvent == null)
            Debug.LogWarning("GameEvent is not config yet!");
    }
}
