/*
 * On match found, points the virtual camera's look-at and follow at the "Root_M" descendant of its
 * current look-at target; it does nothing without a target.
 */
using Cinemachine;
using UnityEngine;

public class LobbyMatchFoundCamera : MonoBehaviour
{
    [SerializeField] private CinemachineVirtualCamera cinemachine;

    public void MatchFound()
    {
        if (cinemachine.m_LookAt == null)
        {
            return;
        }
        var deepChildren = cinemachine.m_LookAt.FindDeepChild("Root_M");
        cinemachine.LookAt = deepChildren;
        cinemachine.Follow = deepChildren;
    }
}
