/*
 * Freezes or restores POV look input by setting both axis maximum speeds to zero or to 300. _pov
 * is fetched in Start, so OnLockCam needs Start to have run first.
 */
using Cinemachine;
using UnityEngine;

public class LockCameraEventHandle : MonoBehaviour
{
    [SerializeField] CinemachineVirtualCamera _cam;
    CinemachinePOV _pov;

    private const float _defaultVeticalSpeed = 300f;
    private const float _defaultHozirontalSpeed = 300f;

    void Start()
    {
        _pov = _cam.GetCinemachineComponent<CinemachinePOV>();
    }

    public void OnLockCam(bool isLock)
    {
        // The guard checks only the camera reference, not _pov.
        if (!_cam)
            return;

        if (isLock)
        {
            _pov.m_VerticalAxis.m_MaxSpeed = 0;
            _pov.m_HorizontalAxis.m_MaxSpeed = 0;
        }
        else
        {
            _pov.m_VerticalAxis.m_MaxSpeed = _defaultVeticalSpeed;
            _pov.m_HorizontalAxis.m_MaxSpeed = _defaultHozirontalSpeed;
        }
    }
}
