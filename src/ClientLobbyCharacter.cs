/*
 * Exposes a camera-follow transform. When the field is empty, the editor fills it with the first
 * transform in this hierarchy, including this one, whose name contains "Camera".
 */
using UnityEngine;

public class ClientLobbyCharacter : MonoBehaviour
{
    [SerializeField]
    private Transform _camfollowTran;
    public Transform CamfollowTransform => _camfollowTran;
    #region OnValidate 
    //autofill
    void OnValidate()
    {
        if (!_camfollowTran)
        {
            foreach (Transform item in transform.GetComponentsInChildren<Transform>())
            {
                if (item.name.Contains("Camera"))
                {
                    _camfollowTran = item;
                    return;
                }
            }
        }
    }
    #endregion
}
