/*
 * Points this object's Canvas at the main camera, in play and in the editor.
 */
using UnityEngine;

public class AutoGetCamera : MonoBehaviour
{
    private void Awake()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;
    }

    private void OnValidate()
    {
        // Running Awake here also assigns the camera whenever the component is edited in the
        // Inspector.
        Awake();
    }
}
