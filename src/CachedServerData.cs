/// <summary>
/// Server data kept in the local save: the cache is loaded first, then the server's answer
/// replaces it where the subclass takes it.
/// </summary>
public abstract class CachedServerData<T> : DataAsset, ILocalLoadAndSavable, IServerDataLoadable where T : struct, ICustomDefaultable<T>
{
    protected T dataModel = DataCreatorUtils.CreateDefaultInstance<T>();
    private ServerDataLoader serverDataLoader;
    private bool isDoneLoadLocal;

    protected ServerDataLoader ServerDataLoader => serverDataLoader ??= new ServerDataLoader(CallServerToLoadData, ProccessWhenOutOfRetry);

    public override void Init()
    {
        dataModel = DataCreatorUtils.CreateDefaultInstance<T>();
        isDoneLoadLocal = false;
        ServerDataLoader.Reset();
    }

    public override bool IsDoneLoadData()
    {
        return ServerDataLoader.IsDoneLoadServer;
    }

    public void CheckAndLoadDataLocal()
    {
        dataModel = LocalSave.TryLoad(LocalSaveKey, out T saved) ? saved : DataCreatorUtils.CreateDefaultInstance<T>();
        isDoneLoadLocal = true;
    }

    /// <summary>
    /// The server is asked once the cache is loaded, so the subclass can send the cached version.
    /// </summary>
    public void CheckAndLoadDataServer(bool force = false)
    {
        if (ServerDataLoader.IsLoadingServer && !force)
        {
            return;
        }
        if (!isDoneLoadLocal)
        {
            CheckAndLoadDataLocal();
        }
        ServerDataLoader.LoadDataServer();
    }

    protected void SaveDataLocal()
    {
        LocalSave.Save(LocalSaveKey, dataModel);
    }

    protected abstract void CallServerToLoadData();

    public abstract void ProccessWhenOutOfRetry();

    /// <summary>
    /// The subclass has already put what it keeps in dataModel and the save.
    /// </summary>
    protected void OnLoadServerDataSuccess()
    {
        ServerDataLoader.LoadDataServerComplete();
    }

    protected void OnLoadServerDataFail(WSErrorCode errorCode)
    {
        ServerDataLoader.LoadDataServerFail(errorCode);
    }
}
