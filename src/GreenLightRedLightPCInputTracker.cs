/*
 * Each frame copies keyboard and mouse state into four input components: the raw horizontal and
 * vertical axes as a direction, a held E key as dance, a held Space key as jump, and the raw mouse
 * X and Y as a camera rotation offset.
 */
using Quantum;
using UnityEngine;
using Input = UnityEngine.Input;

public class GreenLightRedLightPCInputTracker : MonoBehaviour
{
    [SerializeField] private Vector2Comp inputDirectionComp;
    [SerializeField] private BoolComp inputJumpComp;
    [SerializeField] private BoolComp inputDanceComp;
    [SerializeField] private Vector2Comp inputRotateCamera;
    private Vector2 currentDirection = Vector2.zero;

    private Vector2 cameraRotateOffset = Vector2.zero;
    
    private void Update()
    {
        currentDirection.x = Input.GetAxisRaw("Horizontal");
        currentDirection.y = Input.GetAxisRaw("Vertical");
        inputDirectionComp.SetValue(currentDirection);
        inputDanceComp.SetValue(Input.GetKey(KeyCode.E));
        inputJumpComp.SetValue(Input.GetKey(KeyCode.Space));

        cameraRotateOffset.x = Input.GetAxisRaw("Mouse X");
        cameraRotateOffset.y = Input.GetAxisRaw("Mouse Y");
        inputRotateCamera.SetValue(cameraRotateOffset);
    }
}
