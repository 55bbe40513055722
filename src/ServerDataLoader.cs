using System;
using Cysharp.Threading.Tasks;

/// <summary>
/// Runs a data asset's server load: a failed load is tried again after a pause, up to MAX_RETRY
/// times, then the asset's out-of-retry handler runs.
/// </summary>
public class ServerDataLoader
{
    public const int MAX_RETRY = 3;
    private const int RETRY_DELAY_MILLISECONDS = 1000;

    private readonly Action callServer;
    private readonly Action onOutOfRetry;
    private int retryCount;
    private int loadId;

    public bool IsLoadingServer { get; private set; }
    public bool IsDoneLoadServer { get; private set; }
    public WSErrorCode LastErrorCode { get; private set; }

    public ServerDataLoader(Action callServer, Action onOutOfRetry)
    {
        this.callServer = callServer;
        this.onOutOfRetry = onOutOfRetry;
    }

    public void LoadDataServer()
    {
        loadId++;
        retryCount = 0;
        IsLoadingServer = true;
        IsDoneLoadServer = false;
        callServer();
    }

    public void LoadDataServerComplete()
    {
        IsLoadingServer = false;
        IsDoneLoadServer = true;
    }

    public void LoadDataServerFail(WSErrorCode errorCode)
    {
        LastErrorCode = errorCode;
        if (retryCount < MAX_RETRY)
        {
            retryCount++;
            Retry(loadId).Forget();
            return;
        }

        IsLoadingServer = false;
        CommonLog.LogError($"ServerDataLoader out of retry: {errorCode}");
        onOutOfRetry();
    }

    /// <summary>
    /// A reset or a new load in the meantime drops this retry.
    /// </summary>
    private async UniTask Retry(int id)
    {
        await UniTask.Delay(RETRY_DELAY_MILLISECONDS);
        if (id == loadId && IsLoadingServer)
        {
            callServer();
        }
    }

    public void Reset()
    {
        loadId++;
        IsLoadingServer = false;
        IsDoneLoadServer = false;
    }
}
