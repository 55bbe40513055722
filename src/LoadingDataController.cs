/*
 * Drives the data assets listed in the inspector. It clears every asset when the logout event
 * fires. LoadData loads admin data from local storage, then walks each asset through whichever
 * loaders it implements.
 */
using UnityEngine;

public class LoadingDataController : MonoBehaviour
{
    [SerializeField]
    private DataAsset[] dataAssets;

    [SerializeField]
    private AdminDataAsset adminDataAsset;

    [Header("Logout game")]
    [Space(16)]
    [SerializeField]
    private GameEventVoidSO _logOutEventSO;
    /// <summary>
    /// Registration in Awake is paired with removal in OnDestroy, so a destroyed controller is not
    /// left subscribed to the logout event.
    /// </summary>
    private void Awake()
    {
        _logOutEventSO.RegisterEvent(ClearData);
    }

    /// <summary>
    /// Nop : không có sync UI
    /// </summary>
    private void InitData()
    {
        foreach (var dataAsset in dataAssets)
        {
            dataAsset.Init();
        }
    }

    /// <summary>
    /// Xóa đi go cũ
    /// </summary>
    public void ClearData()
    {
        foreach (var dataAsset in dataAssets)
        {
            dataAsset.ClearData();
        }
    }



    public void LoadData()
    {
        adminDataAsset.CheckAndLoadDataLocal();

        // An asset implementing several interfaces gets all matching calls in this order:
        // realtime, then local, then server.
        for (var i = 0; i < dataAssets.Length; i++)
        {
            if (dataAssets[i] is IRealtimeDataLoadable)
            {
                (dataAssets[i] as IRealtimeDataLoadable).CheckAndLoadDataRealTime();
            }

            if (dataAssets[i] is ILocalLoadAndSavable)
            {
                (dataAssets[i] as ILocalLoadAndSavable).CheckAndLoadDataLocal();
            }

            if (dataAssets[i] is IServerDataLoadable)
            {
                (dataAssets[i] as IServerDataLoadable).CheckAndLoadDataServer(false);
            }
        }
    }

    private void OnDestroy()
    {
        _logOutEventSO.UnRegisterEvent(ClearData);
    }


}
