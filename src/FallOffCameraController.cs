/*
 * Swaps to a death camera when the camera's current target falls off the play area, and back when
 * that player respawns. CheckEntityValid ignores events for any other entity by comparing them
 * with CameraTargetLocator's current target. Any change of target disables the death camera.
 */
using Cinemachine;
using Quantum;
using UnityEngine;

public class FallOffCameraController : MonoBehaviour
{
    [SerializeField] float fowardValue;
    [SerializeField] float upValue;
    [SerializeField] CinemachineVirtualCamera deathVC;
    [SerializeField] Transform mainVC;

    private void Awake()
    {
        QuantumEvent.Subscribe<EventPlayerFallOffPlayArea>(this, HandlePlayerFallOffPlayArea);
        QuantumEvent.Subscribe<EventPlayerRespawn>(this, HandleEventPlayerRespawn);
        // Unsubscribed in OnDestroy, so the static delegate does not keep calling a destroyed
        // controller.
        CameraTargetLocator.OnChangeTargetCallback += HandleChangeTarget;
    }

    private void OnDestroy()
    {
        CameraTargetLocator.OnChangeTargetCallback -= HandleChangeTarget;
    }

    private void HandleChangeTarget(PlayerEntityView entityView)
    {
        deathVC.enabled = false;
    }

    private void HandlePlayerFallOffPlayArea(EventPlayerFallOffPlayArea eventData)
    {
        if (!CheckEntityValid(eventData.playerEntity))
            return;
        PlayerEntityView playerEntityView = CameraTargetLocator.GetCurrentTargetForCamera();
        if (!playerEntityView)
            return;
        deathVC.enabled = true;
        deathVC.LookAt = playerEntityView.transform;
        // The forward vector is flattened and renormalised, so height comes only from upValue.
        // Example: main camera at (0,5,0) facing (0,0.6,0.8), with upValue 2 and fowardValue 3,
        // gives a position of (0,7,3).
        Vector3 forwardVector = mainVC.forward;
        forwardVector.y = 0;
        forwardVector.Normalize();
        // Moves this object's transform, while deathVC aims at the target through LookAt.
        transform.position = new Vector3(mainVC.position.x, mainVC.position.y + upValue, mainVC.position.z) + forwardVector * fowardValue;
    }
    private void HandleEventPlayerRespawn(EventPlayerRespawn eventData)
    {
        if (!CheckEntityValid(eventData.playerEntity))
            return;
        deathVC.enabled = false;
        deathVC.LookAt = null;
    }

    bool CheckEntityValid(EntityRef entityRef)
    {
        PlayerEntityView playerEntityView = CameraTargetLocator.GetCurrentTargetForCamera();
        if (!playerEntityView)
            return false;
        if (entityRef != playerEntityView.EntityView.EntityRef)
            return false;
        return true;
    }

}
