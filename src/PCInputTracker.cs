/*
 * Turns keyboard and mouse state into the shared input components each frame: movement axes, Space
 * for jump, E for dance when that component is set, and mouse motion for camera rotation.
 */
using UnityEngine;

public class PCInputTracker : MonoBehaviour
{
    [SerializeField] protected Vector2Comp inputDirectionComp;

    [SerializeField] protected BoolComp inputJumpComp;

    [SerializeField] private BoolComp inputDanceComp;

    [SerializeField] protected GameEventBoolSO lockCamEvent;

    [SerializeField] protected Vector2Comp inputRotateCamera;

    [SerializeField] private BoolComp lockFromUISource;

    protected Vector2 currentDirection = Vector2.zero;

    protected Vector2 cameraRotateOffset = Vector2.zero;

    protected bool _isLockCam;

    private void Awake()
    {
    }

    protected virtual void Update()
   {
        currentDirection.x = Input.GetAxis("Horizontal");
        currentDirection.y = Input.GetAxis("Vertical");

        inputDirectionComp.SetValue(currentDirection);

        inputJumpComp.SetValue(Input.GetKey(KeyCode.Space));

        if (inputDanceComp)
        {
            bool dance = Input.GetKey(KeyCode.E);
            inputDanceComp.SetValue(dance);
        }

        // Mouse motion rotates the camera only while the cursor is locked; otherwise zero is
        // written so no stale rotation remains.
        if (Cursor.lockState == CursorLockMode.Locked)
        {
            cameraRotateOffset.x = Input.GetAxis("Mouse X");
            cameraRotateOffset.y = Input.GetAxis("Mouse Y");
            inputRotateCamera.SetValue(cameraRotateOffset);
        }
        else
        {
            inputRotateCamera.SetValue(Vector2.zero);
        }

        bool isLockCam = Input.GetMouseButton(1) || Input.GetKey(KeyCode.LeftControl) || (lockFromUISource && lockFromUISource.Value);
        // The lock-camera event fires only when the combined state of the right mouse button, left
        // Control and the UI source changes, not on every frame.
        if (_isLockCam != isLockCam)
        {
            _isLockCam = isLockCam;
            lockCamEvent?.Raise(isLockCam);
        }
    }
}
