/*
 * Feeds touch camera rotation into Cinemachine by replacing Cinemachine's global input-axis lookup
 * in Start.
 */
using Cinemachine;
using UnityEngine;

public class LobbyCameraRotateControlMobile : CameraRotateControlMobile
{
    [SerializeField] private float _touchSpeedSensitivityX = 3;
    [SerializeField] private float _touchSpeedSensitivityY = 3;
    private const string _touchXMapTo = "Mouse X";
    private const string _touchYMapTo = "Mouse Y";

    protected override void Start() 
    {
        base.Start();

        CinemachineCore.GetInputAxis = GetInputAxis;
    }

    /// <summary>
    /// Mouse X and Mouse Y read the base class's cameraRatateComp value divided by sensitivity, so
    /// 6 at sensitivity 3 gives 2; any other axis falls through to Input.GetAxis.
    /// </summary>
    private float GetInputAxis(string axisName)
    {
        if (axisName == _touchXMapTo)
            return cameraRatateComp.Value.x / _touchSpeedSensitivityX;

        if (axisName == _touchYMapTo)
            return cameraRatateComp.Value.y / _touchSpeedSensitivityY;

        return Input.GetAxis(axisName);
    }
}
