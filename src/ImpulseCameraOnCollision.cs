/*
 * Raises a camera shake when this object's entity collides with the player the camera is currently
 * following.
 */
using Quantum;
using System;
using UnityEngine;
using UnityEngine.Assertions;

public class ImpulseCameraOnCollision : MonoBehaviour
{
    [SerializeField]
    private EntityView objEntityView;
    [SerializeField]
    private CameraImpulseConfig impulseConfig;
    [SerializeField]
    private ImpulseEventSO impulseEventSO;

    private void Awake()
    {
        QuantumEvent.Subscribe<EventOnCollisionEnter>(this, HandleEventOnCollisionEnter);
    }

    void HandleEventOnCollisionEnter(EventOnCollisionEnter eventData)
    {
        PlayerEntityView playerEntityView = CameraTargetLocator.GetCurrentTargetForCamera();
        // A shake needs a followed player, this object's entity as the event's entity, and that
        // player as the other side.
        if (playerEntityView == null
            || objEntityView.EntityRef != eventData.eventInfo.Entity
            || playerEntityView.EntityView.EntityRef != eventData.eventInfo.Other)
            return;
        impulseEventSO.Raise(impulseConfig);
    }

    /// <summary>
    /// An editor helper that fills objEntityView from the component on this same GameObject.
    /// </summary>
    [ContextMenu("DoSth")]
    public void DoSth()
    {
        objEntityView = GetComponent<EntityView>();
     }
}
