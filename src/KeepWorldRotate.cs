/*
 * Records the object's starting world rotation and reapplies it every frame, cancelling any
 * rotation inherited from parents.
 */
using UnityEngine;

public class KeepWorldRotate : MonoBehaviour
{
    private Quaternion m_rotation;

    void Awake()
    {
        m_rotation = transform.rotation;
    }

    private void Update()
    {
        transform.rotation = m_rotation;
    }
}
