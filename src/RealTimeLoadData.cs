/// <summary>
/// Data made on the device at each start (device id, lobby state); loaded once made.
/// </summary>
public abstract class RealTimeLoadData<T> : DataAsset, IRealtimeDataLoadable where T : struct, ICustomDefaultable<T>
{
    protected T dataModel = DataCreatorUtils.CreateDefaultInstance<T>();
    private bool isDoneLoadRealTime;

    public override void Init()
    {
        dataModel = DataCreatorUtils.CreateDefaultInstance<T>();
        isDoneLoadRealTime = false;
    }

    public override bool IsDoneLoadData()
    {
        return isDoneLoadRealTime;
    }

    /// <summary>
    /// Subclasses make their data, then call this to mark it loaded.
    /// </summary>
    public virtual void CheckAndLoadDataRealTime()
    {
        isDoneLoadRealTime = true;
    }
}
