/*
 * Extends the PC input tracker so three bool game events can lock camera, movement and jump input
 * during the tutorial. Each inherited input component has a private alias, and Update writes only
 * through these aliases. A lock sets an alias to null, and an unlock points it back at the
 * inherited component. The aliases are copied from the inherited fields on enable, where the
 * handlers are also registered; the handlers are removed on disable.
 */
using Quantum;
using UnityEngine;
using Input = UnityEngine.Input;

public class PCInputTrackerTutorial : PCInputTracker
{
    #region LockInput GEs
    
    [Header("LockInput GEs")]
    [SerializeField] private GameEventBoolSO lockInputCamGE;
    [SerializeField] private GameEventBoolSO lockInputMoveGE;
    [SerializeField] private GameEventBoolSO lockInputJumpGE;
    
    #endregion

    #region Internal Component

    //Lock comp
    private Vector2Comp _inputRotateCamera;
    private Vector2Comp _inputDirectionComp;
    private BoolComp _inputJumpComp;

    #endregion
    
    #region MonoBehavior
    
    private void OnEnable()
    {
        _inputRotateCamera = inputRotateCamera;
        _inputDirectionComp = inputDirectionComp;
        _inputJumpComp = inputJumpComp;
        lockInputCamGE?.RegisterEvent(SetupInputCamComp);
        lockInputMoveGE?.RegisterEvent(SetupInputMoveComp);
        lockInputJumpGE?.RegisterEvent(SetupInputJumpComp);
    }

    private void OnDisable()
    {
        lockInputCamGE?.UnRegisterEvent(SetupInputCamComp);
        lockInputMoveGE?.UnRegisterEvent(SetupInputMoveComp);
        lockInputJumpGE?.UnRegisterEvent(SetupInputJumpComp);
    }

    #endregion
    
    #region Setup and Reset Component

    private void SetupInputCamComp(bool value)
    {
        if (value)
        {
            _inputRotateCamera = null;
            // Locking camera or movement also zeroes the inherited component so its last value
            // does not stay in place; the jump lock only detaches its alias and does not reset the
            // component.
            inputRotateCamera.SetValue(Vector2.zero);
        }
        else
        {
            _inputRotateCamera = inputRotateCamera;
        }
    }

    private void SetupInputMoveComp(bool value)
    {
        if (value)
        {
            _inputDirectionComp = null;
            inputDirectionComp.SetValue(Vector2.zero);
        }
        else
        {
            _inputDirectionComp = inputDirectionComp;
        }
    }
    
    private void SetupInputJumpComp(bool value)
    {
        _inputJumpComp = value ? null : inputJumpComp;
    }

    #endregion
    
    #region Tracking

    protected override void Update()
    {
        currentDirection.x = Input.GetAxis("Horizontal");
        currentDirection.y = Input.GetAxis("Vertical");
        _inputDirectionComp?.SetValue(currentDirection);
        _inputJumpComp?.SetValue(Input.GetKey(KeyCode.Space));
        
        // Mouse deltas are read only while the cursor is locked; otherwise the camera component
        // keeps its previous value.
        if (Cursor.lockState == CursorLockMode.Locked)
        {
            cameraRotateOffset.x = Input.GetAxis("Mouse X");
            cameraRotateOffset.y = Input.GetAxis("Mouse Y");
            _inputRotateCamera?.SetValue(cameraRotateOffset);
        }

        var isPressed = Input.GetMouseButton(1) || Input.GetKey(KeyCode.LeftControl);
        // lockCamEvent fires only when the right-mouse or left-control hold state changes, not
        // every frame.
        if (_isLockCam != isPressed)
        {
            _isLockCam = isPressed;
            lockCamEvent?.Raise(isPressed);
        }
    }

    #endregion
}
