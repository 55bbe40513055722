/*
 * Locks and hides the cursor at start when autoLock is set, and again whenever the button is
 * clicked. Escape unlocks it only while it is locked, and disabling the component always unlocks
 * it, so the cursor is not left hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class PCLockCursor : MonoBehaviour
{
    [SerializeField] private Button buttonLockCursor;
    [SerializeField] private bool autoLock;

    private void Start()
    {
        if (autoLock)
            LockCursor();

        buttonLockCursor.onClick.AddListener(LockCursor);
    }

    void Update()
    {
        if (Cursor.lockState == CursorLockMode.Locked && Input.GetKeyDown(KeyCode.Escape))
        {
            UnlockCursor();
        }
    }

    public void LockCursor()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    public void UnlockCursor()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    private void OnDisable()
    {
        UnlockCursor();
    }
}
