/*
 * On each enable, activates the PC object and deactivates the mobile one, skipping whichever is
 * unassigned.
 */
using UnityEngine;

public class OnEnableSetObjectBaseOnPlatform : MonoBehaviour
{
    [SerializeField] private GameObject mobileObj;
    [SerializeField] private GameObject pcObj;

    protected virtual void OnEnable()
    {
        if (pcObj) pcObj.SetActive(true);
        if (mobileObj) mobileObj.SetActive(false);
    }
}
