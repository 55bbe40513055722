/*
 * Moves its object each frame to the target's position plus an offset, either fixed in world space
 * or turned by the target's rotation.
 */
using UnityEngine;

public class FollowGameObject : MonoBehaviour
{
    [SerializeField] private Transform target;
    [SerializeField] private Vector3 offset;
    [SerializeField] private OffsetType offsetType;

    public enum OffsetType
    {
        Fixed,
        FollowRotation
    }
    private void Update()
    {
        if (!transform)
            return;
        switch (offsetType)
        {
            case OffsetType.Fixed:
                transform.position = target.position + offset;
                break;
            case OffsetType.FollowRotation:
                // An offset of (0,0,1) with the target yawed 90 degrees about Y becomes (1,0,0).
                transform.position = target.position + (target.rotation * offset);
                break;
        }
    }
}
