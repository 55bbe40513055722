/*
 * Every LateUpdate, turns this object to face the main camera, which is cached on enable, by
 * matching the camera's rotation.
 */
using UnityEngine;

public class UIBillboard : MonoBehaviour
{
    Transform camTran;
    
    private void OnEnable()
    {
        camTran = Camera.main.transform;
        
    }

    private void LateUpdate()
    {
        transform?.LookAt(transform.position + camTran.rotation * Vector3.back,camTran.rotation * Vector3.up);
    }
}
