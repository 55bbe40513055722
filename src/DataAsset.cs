using UnityEngine;

/// <summary>
/// Base of the data assets that LoadingDataController loads: each says when its data is loaded,
/// and loads through the interfaces below that it implements.
/// </summary>
public abstract class DataAsset : ScriptableObject
{
    /// <summary>
    /// Puts the data in its default state, as before any load.
    /// </summary>
    public abstract void Init();

    /// <summary>
    /// Forgets the loaded data (log-out), so the next load starts over; the local save stays.
    /// </summary>
    public virtual void ClearData()
    {
        Init();
    }

    public abstract bool IsDoneLoadData();

    /// <summary>
    /// The PlayerPrefs key of this asset's local save.
    /// </summary>
    protected string LocalSaveKey => "DataAsset_" + (string.IsNullOrEmpty(name) ? GetType().Name : name);
}

public interface ILocalLoadAndSavable
{
    void CheckAndLoadDataLocal();
}

public interface IServerDataLoadable
{
    /// <summary>
    /// Asks the server again (each start-up and sync reloads the data); a load in progress is
    /// kept unless forced.
    /// </summary>
    void CheckAndLoadDataServer(bool force = false);
}

public interface IRealtimeDataLoadable
{
    void CheckAndLoadDataRealTime();
}
