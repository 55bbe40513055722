/*
 * Detaches its object from its parent at Start, making it a scene root.
 */
using UnityEngine;

public class MoveToRootParentOnStart : MonoBehaviour
{
    private void Start()
    {
        transform.parent = null;
    }
}
