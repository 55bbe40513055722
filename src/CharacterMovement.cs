/*
 * Drives a networked rigidbody character with FishNet tick-based prediction. On each tick the
 * server calls OnTickUpdate with default input. The owning client first reconciles, then samples
 * input and runs OnTickUpdate itself. After every tick the server packs position, Y rotation and
 * velocity into ReconcileData and passes it to Reconciliation. Jumps depend on the ON_GROUND flag
 * from LobbyCharacterState and the _nextJumpTime cooldown. The server applies the authoritative
 * impulse and has the other observers play the jump effects.
 */
using FishNet;
using FishNet.Object;
using FishNet.Object.Prediction;
using FishNet.Serializing;
using FishNet.Transporting;
using Quantum;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Quarito;

[RequireComponent(typeof(LobbyCharacterState))]
public partial class CharacterMovement : NetworkBehaviour
{
    [SerializeField]
    private Vector2Comp _moveDir;
    [SerializeField]
    private BoolComp _jumComp;
    [SerializeField]
    private float _maxSpeed = 4f;
    [SerializeField]
    protected float _jumpForce = 15f;
    [SerializeField]
    private float _moveSpeed = 15f;
    [SerializeField]
    private float _airMoveSpeed = 15f;
    [SerializeField]
    private float _drag = 2f;
    [SerializeField]
    private float _rotateRate = .4f;
    [SerializeField]
    protected float _JumpTimeAdd = 1f;
    [SerializeField]
    protected float _gravityMul = 1f;
    [SerializeField]
    protected float _smoothRotationSpeed = 30;
    [SerializeField]
    protected float _smoothBound = .2f;
    [SerializeField]
    protected LobbyCharacterState lobbyCharacterState;
    [SerializeField]
    CharacterStateEvent OnPlayerJump;
    [SerializeField]
    UnityEvent OnPlayerJumpS;
    [SerializeField]
    PositionEvent OnPlayerJumpAtPos;
    [SerializeField]
    FloatEvent OnPlayerMove;
    public partial struct ReconcileData
    {
        public Ushort3 Position;
        public byte EulerYAxis;
        public Ushort3 Velocity;
    }

    [SerializeField]
    protected Rigidbody _rigidbody;


    private Dictionary<uint, CharacterStateFlag> _stateHistory = new Dictionary<uint, CharacterStateFlag>(20);
    protected float _nextJumpTime;

    bool _jump;

    [Client(Logging = FishNet.Managing.Logging.LoggingType.Off)]
    private void Update()
    {
        if (!IsClient)
        {
            return;
        }
        // Reports squared horizontal speed as a fraction of squared _maxSpeed. With _maxSpeed 4, a
        // speed of 2 gives 0.25. The value is not clamped, so it goes above 1 past max speed.
        OnPlayerMove?.Invoke(_rigidbody.velocity.XZ().sqrMagnitude / (_maxSpeed * _maxSpeed));

        if (!Owner.IsLocalClient)
        {
            return;
        }
        // Latches the jump button every frame until CheckInput consumes it on the next tick.
        _jump = _jumComp.Value;
    }


    Transform camTran;

    public override void Awake()
    {
        if (!_rigidbody)
        {
            _rigidbody = GetComponent<Rigidbody>();
        }
        // These tick handlers are removed in OnDestroy. That removal is skipped when no
        // TimeManager remains.
        FishNet.InstanceFinder.TimeManager.OnPostTick += TimeManager_OnPostTick;
        FishNet.InstanceFinder.TimeManager.OnTick += TimeManager_OnTick;
    }

    private void OnDestroy()
    {
        if (FishNet.InstanceFinder.TimeManager == null)
        {
            return;
        }
        FishNet.InstanceFinder.TimeManager.OnTick -= TimeManager_OnTick;
        FishNet.InstanceFinder.TimeManager.OnPostTick -= TimeManager_OnPostTick;
    }

    public override void OnStartClient()
    {
        base.OnStartClient();
        if (Owner.IsLocalClient && Camera.main != null)
        {
            // Only the local owner gets a camera. While camTran is null, CheckInput produces
            // default input with no movement and no jump.
            camTran = Camera.main.transform;
        }
    }

    private void TimeManager_OnTick()
    {
        if (!isActiveAndEnabled)
        {
            return;
        }
        //for best results, perform replicate after processing user inputs.
        if (base.IsServerOnly)
        {
            // A dedicated server stops here. A host runs the server pass and then falls through to
            // the owner pass below.
            OnTickUpdate(default, asServer: true);
            return;
        }
        else if (base.IsServer)
        {
            OnTickUpdate(default, asServer: true);
        }

        if (base.Owner.IsLocalClient)
        {
            // Applies the latest server state before new input is simulated on top of it.
            Reconciliation(default, asServer: false);
            CheckInput(out PlayerInputData moveData);
            OnTickUpdate(moveData, asServer: false);
        }
    }

    private void TimeManager_OnPostTick()
    {
        if (!IsServer)
        {
            return;
        }
        ReconcileData rd = new ReconcileData()
        {
            Position = transform.position,
            EulerYAxis = transform.rotation.eulerAngles.y.EndCodeAxis(),
            Velocity = _rigidbody.velocity
        };
        Reconciliation(rd, true);

    }

    [Client(Logging = FishNet.Managing.Logging.LoggingType.Off, RequireOwnership = true)]
    private void CheckInput(out PlayerInputData playerInput)
    {
        if (!IsOwner)
        {
            playerInput = default;
            return;
        }
        playerInput = default;
        if (camTran == null)
        {
            return;
        }
        var state = lobbyCharacterState.HasState(CharacterStateFlag.ON_GROUND);
        // A press made in the air or during the cooldown is dropped, not buffered.
        if (!state || (Time.time < _nextJumpTime))
        {
            _jump = false;
        }
        var inputDir = _moveDir.Value;
        var twoStateYAngle = camTran.rotation.eulerAngles;
        // Rotates the stick input by the camera's yaw only, so camera pitch never tilts the
        // movement direction.
        var worldDir = Quaternion.Euler(0, twoStateYAngle.y, 0) * (inputDir.XOY());
        var button = _jump ? InputButtonType.Button2 : InputButtonType.None;
        playerInput = new PlayerInputData(button, worldDir.XZ(), state);
        // Clearing the latch here means one press yields at most one jump input.
        _jump = false;
    }

    [Replicate]
    private void OnTickUpdate(PlayerInputData playerInput,
      bool asServer, bool replaying = false)
    {
        bool state = lobbyCharacterState.HasState(CharacterStateFlag.ON_GROUND);
        // During replay, the ground flag recorded with the input replaces the current one, so
        // replayed ticks see the ground state of their own time.
        if (IsClient && replaying && (playerInput.IsOnGround != state))
        {
            state = playerInput.IsOnGround;
        }

        Vector2 inputDir = playerInput.GetDirrection().normalized;
        // Gravity goes into the Y component, and the whole vector is scaled by the ground or air
        // speed. With gravity -9.81, _gravityMul 1 and _moveSpeed 15, the Y force is about -147.
        var vector = new Vector3(inputDir.x, Physics.gravity.y * _gravityMul, inputDir.y) * (state ? _moveSpeed : _airMoveSpeed);
        _rigidbody.AddForce(vector);
        if (inputDir != Vector2.zero)
        {
            // Each tick covers _rotateRate of the remaining turn. At 0.4, a 90 degree turn leaves
            // 54 degrees after one tick.
            transform.rotation = Quaternion.Slerp(transform.rotation,
                Quaternion.LookRotation(inputDir.XOY()), _rotateRate);
        }


        if (playerInput.ButtonType == InputButtonType.Button2)//jump
        {
            if (asServer)
            {
                // The server decides jumps from its own ground state and cooldown.
                OnServerJump(state);
            }
            else
            {
                // The client predicts the jump impulse. Replays also pass through here.
                OnClientJump(replaying);

            }
        }

        if (state)
        {
            var vel = _rigidbody.velocity;
            // Ground friction scales with tick length and affects vertical velocity too. For
            // example, a TickDelta of 0.02 with _drag 2 removes 4% of velocity per tick.
            vel = Vector3.Lerp(vel, Vector3.zero, (float)InstanceFinder.TimeManager.TickDelta * _drag);
            _rigidbody.velocity = vel;
        }
    }

    [Reconcile]
    private void Reconciliation(ReconcileData rd, bool asServer)
    {
        var rotation = transform.rotation.eulerAngles;
      // Only the yaw is restored from the byte-coded value. X and Z keep their current angles.
      rotation.y =  rd.EulerYAxis.DeCodeAxis();
       var targetYAngle = Quaternion.Euler(rotation);
        transform.rotation = targetYAngle;
        _rigidbody.velocity = rd.Velocity;
        transform.position = rd.Position;
    }

    /// <summary>
    /// The owner is excluded because OnClientJump already played these effects locally.
    /// </summary>
    [ObserversRpc(IncludeOwner = false)]
    protected void PlayJumpAnimation(Quarter3 position)
    {
        OnPlayerJumpS?.Invoke();
        OnPlayerJumpAtPos?.Invoke(position);
    }
    [Client(Logging = FishNet.Managing.Logging.LoggingType.Off)]
    void OnClientJump(bool isreplay)
    {
        if (!IsClient)
        {
            return;
        }
        // The impulse is reapplied on replay so the predicted path matches. The cooldown and
        // effects run only on the first, non-replayed pass.
        _rigidbody.AddForce(new Vector3(0, _jumpForce, 0), ForceMode.Impulse);
        if (!isreplay)
        {
            _nextJumpTime = Time.time + _JumpTimeAdd;
            OnPlayerJump?.Invoke(CharacterStateFlag.JUMP);
            OnPlayerJumpS?.Invoke();
            OnPlayerJumpAtPos?.Invoke(transform.position);
        }

    }
    [Server(Logging = FishNet.Managing.Logging.LoggingType.Off)]
    void OnServerJump(bool isOnGround)
    {
        if (!IsServer)
        {
            return;
        }
        // Uses the server's own clock and _nextJumpTime, so the client cooldown has no say here.
        if (Time.time > _nextJumpTime & isOnGround)
        {
            _nextJumpTime = Time.time + _JumpTimeAdd;
            _rigidbody.AddForce(new Vector3(0, _jumpForce, 0), ForceMode.Impulse);
            // JUMP stays set until ON_GROUND is set again, because LobbyCharacterState clears it
            // then.
            lobbyCharacterState.SetState(CharacterStateFlag.JUMP);
            PlayJumpAnimation(transform.position);
        }
    }

    protected override void OnValidate()
    {
        base.OnValidate();
        if (!lobbyCharacterState)
        {
            lobbyCharacterState = GetComponent<LobbyCharacterState>();
        }
        if (!_rigidbody)
        {
            _rigidbody = GetComponent<Rigidbody>();
        }
    }
}
