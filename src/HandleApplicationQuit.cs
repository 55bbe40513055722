/*
 * Logs an application-quit analytic event when Unity reports the application is quitting.
 */
using UnityEngine;

public class HandleApplicationQuit : MonoBehaviour
{
    [SerializeField] private DalrevikAnalyticAsset analyticAsset;
    
    private void OnApplicationQuit()
    {
        analyticAsset.LogApplicationQuit();
    }
}
