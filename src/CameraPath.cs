/*
 * One timed intro segment: start time, dolly track, look-at target and cart speed.
 */
using Cinemachine;
using UnityEngine;

[CreateAssetMenu(fileName = "Path", menuName ="Camera/Path", order = 1)]
public class CameraPath : ScriptableObject
{
    public float time;
    public CinemachineSmoothPath path;
    public Transform direction;
    public float speed;
}
