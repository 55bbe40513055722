/*
 * Spins its object every frame, also in edit mode, about one local axis at rotateSpeed degrees per
 * second, with clockWise flipping the sign.
 */
using UnityEngine;
using UnityEngine.Serialization;

[ExecuteInEditMode]
public class AutoRotate : MonoBehaviour
{
    [SerializeField] private float rotateSpeed;
    [SerializeField] private bool clockWise;
    [SerializeField] private RotateAxis rotateAroundAxis;

    [System.Serializable]
    private enum RotateAxis
    {
        X,
        Y,
        Z
    }
    private void Update()
    {
        // Signed per-frame angle: speed 90, clockWise on and deltaTime 0.02 give -1.8 degrees.
        var direction = (clockWise ? -1 : 1) * rotateSpeed * Time.deltaTime;
        var rotateVector = Vector3.zero;
        switch (rotateAroundAxis)
        {
            case RotateAxis.X:
                rotateVector.x = direction;
                break;
            case RotateAxis.Y:
                rotateVector.y = direction;
                break;
            case RotateAxis.Z:
                rotateVector.z = direction;
                break;
        }


        transform.Rotate(rotateVector);
    }
}
