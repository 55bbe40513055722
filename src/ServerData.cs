/// <summary>
/// Data the server gives at each start, loaded with retries.
/// </summary>
public abstract class ServerData<T> : DataAsset, IServerDataLoadable where T : struct, ICustomDefaultable<T>
{
    protected T dataModel = DataCreatorUtils.CreateDefaultInstance<T>();
    private ServerDataLoader serverDataLoader;

    /// <summary>
    /// The loader is created on first use and bound to this asset's load call and out-of-retry
    /// handler. Init, IsDoneLoadData and the result callbacks therefore all share one loader.
    /// </summary>
    protected ServerDataLoader ServerDataLoader => serverDataLoader ??= new ServerDataLoader(CallServerToLoadData, ProccessWhenOutOfRetry);

    public override void Init()
    {
        // Init returns both the model and the loader's state to their starting values.
        dataModel = DataCreatorUtils.CreateDefaultInstance<T>();
        ServerDataLoader.Reset();
    }

    public override bool IsDoneLoadData()
    {
        return ServerDataLoader.IsDoneLoadServer;
    }

    public void CheckAndLoadDataServer(bool force = false)
    {
        // A load already under way is not started a second time unless force is set.
        if (ServerDataLoader.IsLoadingServer && !force)
        {
            return;
        }
        ServerDataLoader.LoadDataServer();
    }

    protected abstract void CallServerToLoadData();

    public abstract void ProccessWhenOutOfRetry();

    protected void OnLoadServerDataSuccess(T data)
    {
        // The model is replaced before the loader is marked complete.
        dataModel = data;
        ServerDataLoader.LoadDataServerComplete();
    }

    protected void OnLoadServerDataFail(WSErrorCode errorCode)
    {
        ServerDataLoader.LoadDataServerFail(errorCode);
    }
}
