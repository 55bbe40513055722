/*
 * Raises CheckPassStepEvent when the simulation reports an area entry for the entity this
 * EntityView shows.
 */
using UnityEngine;
using UnityEngine.Events;
using Quantum;

public class AreaStepCheck : MonoBehaviour
{
    [SerializeField] EntityView entityView;
    [SerializeField] UnityEvent CheckPassStepEvent;
    private void OnEnable()
    {
        QuantumEvent.Subscribe<EventOnEnterArea>(this, OnEnterArea);
    }

    void OnEnterArea(EventOnEnterArea e)
    {
        // Only the area event whose entity matches this view's entity passes the step.
        if (entityView.EntityRef == e.areaEntity)
            CheckPassStepEvent.Invoke();
    }

    private void Reset()
    {
        // Reset fills the view from the same GameObject when the component is added or reset in
        // the editor.
        entityView = GetComponent<EntityView>();
    }

}
