/*
 * On Awake, logs startup, sets the initialization flag and initializes the serialized analytics
 * asset, which must be assigned in the inspector before Awake runs.
 */
using UnityEngine;

public class FirebaseInitiator: MonoBehaviour
{
    [SerializeField] private ThetanAnalyticAsset _thetanAnalyticAsset;
    
    private bool _isFirebaseInit = false;
    private Firebase.FirebaseApp _app;

    private void Awake()
    {
        CommonLog.Log("Init database");
        OnFirebaseInitComplete();
    }

    private void OnFirebaseInitComplete()
    {
        _isFirebaseInit = true;
        _thetanAnalyticAsset.Init();
        CommonLog.Log("Firebase is ready to use");
    }
}
