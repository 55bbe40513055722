/*
 * Gives Quantum the local player's input on each poll: the highest-priority pressed button, the
 * shoot state and a move direction turned by the camera's yaw. Input stops when the player the
 * camera follows falls off the play area. It resumes delayRespawn seconds after that player's
 * respawn event. Polls for other players, or polls made while there is no main camera, send
 * nothing.
 */
using System;
using Cysharp.Threading.Tasks;
using JetBrains.Annotations;
using Photon.Deterministic;
using Quantum;
using UnityEngine;

public class LocalInput : MonoBehaviour
{
    [SerializeField]
    private Vector2Comp inputDirectionComp;

    [SerializeField]
    private BoolComp inputShootPress;

    [SerializeField]
    private float delayRespawn = 0.5f;

    [Serializable]
    public struct InputConfig
    {
        public Quantum.InputButtonType inputType;
        public BoolComp input;
        /// <summary>
        /// Among pressed inputs the highest priority wins; on a tie the later list entry wins,
        /// because the comparison uses &gt;=.
        /// </summary>
        public int priority;
    }

    [SerializeField] private System.Collections.Generic.List<InputConfig> listInput;
    private Quantum.InputButtonType prevInputButtonType = InputButtonType.NONE;
    private Transform cameraTransform;

    private bool _canSendInput = false;

    private void OnEnable()
    {
        _canSendInput = true;
        QuantumCallback.Subscribe<CallbackPollInput>(this, callback => PollInput(callback));
        QuantumEvent.Subscribe<EventPlayerFallOffPlayArea>(this, HandlePlayerDeath);
        QuantumEvent.Subscribe<EventPlayerRespawn>(this, HandlePlayerRespawn);
    }

    private async void HandlePlayerRespawn(EventPlayerRespawn callback)
    {
        var target = CameraTargetLocator.GetCurrentTargetForCamera();

        // Events for entities other than the one the camera follows are ignored.
        if (target == null || target.EntityView.EntityRef != callback.playerEntity) {
            return;
        }
        
        CommonLog.Log("LocalInput Receive Player Respawn");
        //wait until the effect to fade to black
        await UniTask.Delay(MathUtils.ToMiliSeconds(delayRespawn));
        CommonLog.Log("LocalInput Handle Player Respawn");
        _canSendInput = true;
    }

    private void HandlePlayerDeath(EventPlayerFallOffPlayArea callback)
    {
        var target = CameraTargetLocator.GetCurrentTargetForCamera();

        if (target == null || target.EntityView.EntityRef != callback.playerEntity) {
            return;
        }

        CommonLog.Log("LocalInput Handle Player Death");
        _canSendInput = false;
    }

    public void PollInput(CallbackPollInput callback)
    {
        if (!_canSendInput)
        {
            return;
        }
        // The main camera's transform is looked up lazily and cached; the Unity null check also
        // triggers a new lookup when the cached camera has been destroyed.
        if(!cameraTransform && Camera.main)
        {
            cameraTransform = Camera.main.transform;
        }
        if (!cameraTransform)
            return;
        if (!QuantumRunner.Default.Game.Session.IsLocalPlayer(callback.Player))
            return;

        Quantum.Input i = new Quantum.Input();
        
        Quantum.InputButtonType inputButType = InputButtonType.NONE;
        int curPriority = -1;
        foreach (InputConfig config in listInput)
        {
            if (config.input.Value && config.priority >= curPriority)
            {
                curPriority = config.priority;
                inputButType = config.inputType;
            }
        }

        // A button is sent only on a poll where the previous poll had none. Holding a button
        // therefore sends it once, and pressing another while still holding sends nothing until a
        // poll with no button pressed.
        if (prevInputButtonType == InputButtonType.NONE)
        {
            i.ButtonType = inputButType;
        }

        prevInputButtonType = inputButType;

        if (inputShootPress && inputShootPress.Value)
        {
            i.ShootButtonType = InputButtonType.SHOOT;
        }

        // The stick's x and y become ground-plane x and z. They are rotated by the camera's yaw
        // alone, so the stick follows the camera's heading and pitch never tilts the movement.
        Vector2 joystickDirection = inputDirectionComp.Value;
        var currentAxisForward = new FPVector3(
            dx: FPMathUtils.ToFP(joystickDirection.x),
            dy: FP._0,
            dz: FPMathUtils.ToFP(joystickDirection.y));
        var cameraRotation = cameraTransform.rotation.eulerAngles;
        var currentMove = FPQuaternion.Euler(FP._0, FPMathUtils.ToFP(cameraRotation.y), FP._0) * currentAxisForward;
        
        i.Direction = currentMove.XZ;

        callback.SetInput(i, Photon.Deterministic.DeterministicInputFlags.Repeatable);
    }
}
