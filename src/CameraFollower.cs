/*
 * Each LateUpdate, places the camera on an orbit around the player that CameraTargetLocator
 * reports, using a yaw/pitch pair built up from rotation input. Input moves a target rotation
 * whose pitch is clamped, and the shown rotation eases toward it; past a pitch threshold the orbit
 * distance shrinks. Simulation events freeze positioning while the followed player is off the play
 * area and release it on respawn or on a target change. Enabling resets the rotation and, after a
 * short delay, enables the PC virtual camera.
 */
using Cinemachine;
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

/// <summary>
/// Third-person follow camera driven by rotation input; leaves the camera to the intro before the
/// countdown and follows from the countdown on.
/// </summary>
public class CameraFollower : QuantumCallbacks
{
    [Header("PC Config")]
    [SerializeField] protected Vector3 offset;
    [SerializeField] private float rotateSpeed;
    [SerializeField] private float minYRotation;
    [SerializeField] protected float maxYRotation;
    [SerializeField] protected float angleStartCameraZoom;
    [SerializeField] protected float maxCameraZoomFactor;
    [SerializeField] protected bool reverseYAxis;
    [SerializeField] private Vector3 initialRotation;
    [SerializeField] private CinemachineVirtualCamera pcVirtualCamera;

    [Header("Mobile Config")]
    [SerializeField] private Vector2Comp inputDirectionMovement;
    [SerializeField] private float minYActivateAutoRotate;

    [Header("Control")]
    [SerializeField] private Vector2Comp inputCameraRotation;

    #region Debug Area
    [Header("Debug Area")]
    [SerializeField] protected Vector3 currentRotation;
    [SerializeField] private Vector3 newRotation;
    [SerializeField] protected CinemachineVirtualCameraBase cinemachineVirtualCam;
    private PlayerEntityView lastTarget;
    private bool isApplyFallOffCamera;
    #endregion Debug Area

    #region Custom Camera
    [SerializeField] private float lerpSpeed = 20f;
    #endregion Custom Camera

    /// <summary>
    /// Set by the local-player-lose event; the mobile path reads it to stop movement-driven auto
    /// rotation.
    /// </summary>
    private bool isLocalPlayerDeath;

    protected override async void OnEnable()
    {
        base.OnEnable();

        currentRotation = initialRotation;
        newRotation = initialRotation;

        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe<EventPlayerFallOffPlayArea>(this, HandlePlayerFallOffPlayArea);
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe<EventPlayerRespawn>(this, HandlePlayerRespawn);
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, EventBase>.Subscribe<EventOnLocalPlayerLose>(this, HandleLocalPlayerDeath);
        lastTarget = null;
        isApplyFallOffCamera = false;
        // The method returns to its caller at this await, and the virtual camera is enabled only
        // after the 50 ms wait.
        await UniTask.Delay(50);

        pcVirtualCamera.enabled = true;
        cinemachineVirtualCam = pcVirtualCamera;
    }

    private void LateUpdate() {
        // States before Countdown leave the camera to the intro.
        if (GameStateObserver.CurrentState < GameState.Countdown) return;

        // With no target there is nothing to follow, so the camera keeps its place this frame.
        PlayerEntityView currentTarget = CameraTargetLocator.GetCurrentTargetForCamera();
        if (currentTarget == null ) {
            return;
        }

        if (IsMobileControl()) {
            UpdateInputCameraAndroid(currentTarget);
        } else {
            UpdateInputCameraPC(currentTarget);
        }
    }

    #region PC Config
    private void UpdateInputCameraPC(PlayerEntityView currentTarget) {
        Vector2 rotateInput = inputCameraRotation.Value;
        var newRotateInput = new Vector3(rotateInput.x, rotateInput.y, 0f);
        // Input is scaled by rotateSpeed and frame time, so the turn rate is per second; e.g.
        // input x 1 with rotateSpeed 90 adds 1.5 degrees of yaw per frame at 60 fps.
        newRotateInput = rotateSpeed * Time.deltaTime * newRotateInput;
        newRotation += newRotateInput;
        // Only pitch (the y component) is clamped; yaw keeps accumulating without bounds.
        newRotation.y = Mathf.Clamp(newRotation.y, minYRotation, maxYRotation);

        if (newRotation != currentRotation) {
            // Closes a deltaTime*lerpSpeed share of the remaining gap each frame; at 60 fps and
            // lerpSpeed 20 that is a third.
            currentRotation = Vector3.Lerp(currentRotation, newRotation, Time.deltaTime * lerpSpeed);
        }

        // The fall-off freeze belongs to the previously followed player, so switching targets
        // clears it.
        if (lastTarget != currentTarget) {
            isApplyFallOffCamera = false;
        }
        
        lastTarget = currentTarget;

        if (!isApplyFallOffCamera) {
            ApplyCurrentRotationToCamera(currentTarget);
        }
    }

    private void HandlePlayerFallOffPlayArea(EventPlayerFallOffPlayArea eventData) {
        var currentTarget = CameraTargetLocator.GetCurrentTargetForCamera();
        if (currentTarget == null) {
            return;
        }

        // Freezes positioning only when the falling player is the one being followed; the camera
        // then holds its last position until respawn or a target change.
        if (currentTarget.EntityView.EntityRef == (EntityRef)eventData.playerEntity) {
            isApplyFallOffCamera = true;
        }
    }

    private async void HandlePlayerRespawn(EventPlayerRespawn eventData) {
        var currentTarget = CameraTargetLocator.GetCurrentTargetForCamera();
        if (currentTarget == null) {
            return;
        }

        if (currentTarget.EntityView.EntityRef == (EntityRef)eventData.playerEntity) {
            isApplyFallOffCamera = false;
        }
    }

    private void HandleLocalPlayerDeath(EventOnLocalPlayerLose eventData) {
        isLocalPlayerDeath = true;
    }

    protected virtual void ApplyCurrentRotationToCamera(PlayerEntityView target) {
        int reverseVar = reverseYAxis ? -1 : 1;
        float curCamZoomFactor = 1;
        // Past angleStartCameraZoom the distance is divided by a factor eased from 1 up to
        // maxCameraZoomFactor at maxYRotation; e.g. start 30, max 60, factor 2 and pitch 45 give t
        // 0.5 and factor 1.5, so an offset.z of -6 becomes -4.
        if (currentRotation.y > angleStartCameraZoom) {
            float t = Mathf.InverseLerp(angleStartCameraZoom, maxYRotation, currentRotation.y);
            curCamZoomFactor = Mathf.Lerp(1, maxCameraZoomFactor, t);
        }
        
        // The x component becomes yaw around the world up axis and y becomes pitch, with its sign
        // flipped when reverseYAxis is set.
        var rotation = Quaternion.Euler(reverseVar * currentRotation.y, currentRotation.x, 0); 
        var position = rotation * new Vector3(0, 0, offset.z / curCamZoomFactor);
        var targetPosition = target.transform.position + position;
        transform.position = targetPosition;

        transform.LookAt(target.transform.position + new Vector3(offset.x, offset.y, 0));
    }

    protected bool IsMobileControl() {
        return false;
    }
    #endregion PC Config

    #region Mobile Config
    protected virtual void UpdateInputCameraAndroid(PlayerEntityView currentTarget) {
        Vector2 rotateInput = inputCameraRotation.Value;
        // With no camera input, the horizontal movement input turns the camera as yaw when the
        // followed player is the local, living player moving forward at least
        // minYActivateAutoRotate.
        if (rotateInput == Vector2.zero && inputDirectionMovement.Value != Vector2.zero 
        && inputDirectionMovement.Value.y >= minYActivateAutoRotate 
        && PlayerEntityView.LocalPlayerEntityView == currentTarget 
        && !isLocalPlayerDeath) {
            rotateInput.x = inputDirectionMovement.Value.x; 
        }

        var newRotateInput = new Vector3(rotateInput.x, rotateInput.y, 0f);
        newRotateInput = rotateSpeed * Time.deltaTime * newRotateInput;
        newRotation += newRotateInput;
        newRotation.y = Mathf.Clamp(newRotation.y, minYRotation, maxYRotation);

        if (newRotation != currentRotation) {
            currentRotation = Vector3.Lerp(currentRotation, newRotation, Time.deltaTime * lerpSpeed);
        }

        if (lastTarget != currentTarget) {
            isApplyFallOffCamera = false;
        }
        
        lastTarget = currentTarget;

        if (!isApplyFallOffCamera) {
            ApplyCurrentRotationToCamera(currentTarget);
        }
    }
    #endregion Mobile Config
}
