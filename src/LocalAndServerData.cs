/*
 * Keeps a data asset's model in two parts: a device part read from the local save and a server
 * part fetched through a ServerDataLoader, which is given CallServerToLoadData and
 * ProccessWhenOutOfRetry. The subclass reports each server answer through OnLoadServerDataSuccess
 * or OnLoadServerDataFail. Init resets both parts and the loader. The data counts as loaded only
 * once the local read has run and the loader reports the server load done.
 */
using System;

/// <summary>
/// A model in two parts: one kept on the device, one given by the server at each start.
/// </summary>
[Serializable]
public struct LocalAndServerDataModel<TLocal, TServer>
{
    public TLocal localDataModel;
    public TServer serverDataModel;
}

/// <summary>
/// Data with a local part, loaded from the local save, and a server part, loaded with retries;
/// the save holds both.
/// </summary>
public abstract class LocalAndServerData<TLocal, TServer> : DataAsset, ILocalLoadAndSavable, IServerDataLoadable
    where TLocal : struct, ICustomDefaultable<TLocal>
    where TServer : struct, ICustomDefaultable<TServer>
{
    protected LocalAndServerDataModel<TLocal, TServer> dataModel = CreateDefault();
    private ServerDataLoader serverDataLoader;
    private bool isDoneLoadLocal;

    protected ServerDataLoader ServerDataLoader => serverDataLoader ??= new ServerDataLoader(CallServerToLoadData, ProccessWhenOutOfRetry);

    private static LocalAndServerDataModel<TLocal, TServer> CreateDefault()
    {
        return new LocalAndServerDataModel<TLocal, TServer>
        {
            localDataModel = DataCreatorUtils.CreateDefaultInstance<TLocal>(),
            serverDataModel = DataCreatorUtils.CreateDefaultInstance<TServer>()
        };
    }

    public override void Init()
    {
        dataModel = CreateDefault();
        isDoneLoadLocal = false;
        ServerDataLoader.Reset();
    }

    public override bool IsDoneLoadData()
    {
        return isDoneLoadLocal && ServerDataLoader.IsDoneLoadServer;
    }

    public bool IsDoneLoadServerData()
    {
        return ServerDataLoader.IsDoneLoadServer;
    }

    public void CheckAndLoadDataLocal()
    {
        // Only the local part is read back from the save, though SaveDataLocal writes both parts.
        // The server part is left as it is, and with no save the local part gets its defaults.
        dataModel.localDataModel = LocalSave.TryLoad(LocalSaveKey, out LocalAndServerDataModel<TLocal, TServer> saved)
            ? saved.localDataModel
            : DataCreatorUtils.CreateDefaultInstance<TLocal>();
        isDoneLoadLocal = true;
    }

    public void CheckAndLoadDataServer(bool force = false)
    {
        // A load already running is not started again unless force is set.
        if (ServerDataLoader.IsLoadingServer && !force)
        {
            return;
        }
        ServerDataLoader.LoadDataServer();
    }

    protected void SaveDataLocal()
    {
        LocalSave.Save(LocalSaveKey, dataModel);
    }

    protected abstract void CallServerToLoadData();

    public abstract void ProccessWhenOutOfRetry();

    protected void OnLoadServerDataSuccess(TServer data)
    {
        // The data is stored before the loader is told the load is complete, so a caller that then
        // sees IsDoneLoadData true reads the new server part.
        dataModel.serverDataModel = data;
        ServerDataLoader.LoadDataServerComplete();
    }

    protected void OnLoadServerDataFail(WSErrorCode errorCode)
    {
        ServerDataLoader.LoadDataServerFail(errorCode);
    }
}
