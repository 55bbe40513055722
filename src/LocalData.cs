/// <summary>
/// Data kept on the device only: loaded from the local save, or the default when there is none.
/// </summary>
public abstract class LocalData<T> : DataAsset, ILocalLoadAndSavable where T : struct, ICustomDefaultable<T>
{
    protected T dataModel = DataCreatorUtils.CreateDefaultInstance<T>();
    private bool isDoneLoadLocal;

    public override void Init()
    {
        dataModel = DataCreatorUtils.CreateDefaultInstance<T>();
        isDoneLoadLocal = false;
    }

    public override bool IsDoneLoadData()
    {
        return isDoneLoadLocal;
    }

    public virtual void CheckAndLoadDataLocal()
    {
        dataModel = LocalSave.TryLoad(LocalSaveKey, out T saved) ? saved : DataCreatorUtils.CreateDefaultInstance<T>();
        isDoneLoadLocal = true;
    }

    protected void SaveDataLocal()
    {
        LocalSave.Save(LocalSaveKey, dataModel);
    }
}
