using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The loading screen that stays over scene changes: it runs the loading processes (start-up,
/// back home from battle, fast reconnect, reload after a data sync) behind its background and
/// progress bar, and shows the small busy overlay.
/// </summary>
public class LoadingScene : MonoSingleton<LoadingScene>
{
    [SerializeField] private LoadingProgressObject _progressObject;
    [SerializeField] private CanvasGroup _canvasGroupBG;
    [SerializeField] private GameObject _objIsLoading;

    [Header("Data")]
    [SerializeField] private AccessTokenDataAsset _accessTokenDataAsset;
    [SerializeField] private TutorialDataAsset _tutorialDataAsset;
    [SerializeField] private PlayerDataAsset _mainPlayerData;

    [Header("Loading processes")]
    [SerializeField] private LoadingDataTriggerController _loadingDataTrigger;
    [SerializeField] private LoadingStartToHomeController _loadingStartToHome;
    [SerializeField] private LoadingStartToLoginController _loadingStartToLogin;
    [SerializeField] private LoadingToTutorial _loadingToTutorial;
    [SerializeField] private LoadingToFirstBattle _loadingToFirstBattle;
    [SerializeField] private LoadingBattleEndToHome _loadingBattleEndToHome;
    [SerializeField] private LoadingFastReconnect _loadingFastReconnect;

    [Header("Event")]
    [SerializeField] private GameEventVoidSO _syncDataEventSO;
    [SerializeField] private GameEventVoidSO _logOutEventSO;

    private CancellationTokenSource _loadingCts;

    public bool IsLoading { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        _syncDataEventSO.RegisterEvent(ReloadGame);
        _logOutEventSO.RegisterEvent(ReloadGame);
    }

    private void Start()
    {
        LoadingStartGame().Forget();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        _syncDataEventSO.UnRegisterEvent(ReloadGame);
        _logOutEventSO.UnRegisterEvent(ReloadGame);
        _loadingCts?.Cancel();
    }

    public bool IsShownBG()
    {
        return _canvasGroupBG.alpha >= 1f;
    }

    public void TurnOnIsLoading()
    {
        _objIsLoading.SetActive(true);
    }

    public void TurnOffIsLoading()
    {
        _objIsLoading.SetActive(false);
    }

    /// <summary>
    /// Start-up: the data, then the login scene for a signed-out player; for a new one (no battle
    /// played and the first battle not done on this device) the tutorial scene, or the first battle
    /// once that scene is passed; else the home scene.
    /// The token check is part of the data load; once it leaves no token, the rest of the data
    /// (which needs one) is not waited for.
    /// </summary>
    private async UniTaskVoid LoadingStartGame()
    {
        var token = BeginLoading();
        var loadingData = _loadingDataTrigger.StartProcess(_progressObject, token);
        if (await UniTask.WaitUntil(_accessTokenDataAsset.IsDoneLoadData, cancellationToken: token).SuppressCancellationThrow())
        {
            return;
        }

        if (!_accessTokenDataAsset.IsTokenStringValid())
        {
            await RunAndHide(_loadingStartToLogin, BeginLoading());
            return;
        }

        if (!await loadingData)
        {
            return;
        }

        LoadingProcessControllerBase next = _loadingStartToHome;
        if (_mainPlayerData.BattleCount == 0 && !_tutorialDataAsset.IsPassStep(TutorialDataModel.TutorialStep.Battle1Done))
        {
            next = _tutorialDataAsset.IsPassStep(TutorialDataModel.TutorialStep.TutorialSceneDone) ? _loadingToFirstBattle : _loadingToTutorial;
        }
        await RunAndHide(next, token);
    }

    public void LoadingBattleEndToHome()
    {
        RunAndHide(_loadingBattleEndToHome, BeginLoading()).Forget();
    }

    public void LoadingFastReconnect()
    {
        RunAndHide(_loadingFastReconnect, BeginLoading()).Forget();
    }

    /// <summary>
    /// A data sync or a log-out: the running load stops and the start-up runs again.
    /// </summary>
    private void ReloadGame()
    {
        MonoSingleton<NetworkAvailabilityHandler>.Instance.RefreshState();
        LoadingStartGame().Forget();
    }

    /// <summary>
    /// Cancels the load in progress and shows the background.
    /// </summary>
    private CancellationToken BeginLoading()
    {
        _loadingCts?.Cancel();
        _loadingCts = new CancellationTokenSource();
        IsLoading = true;
        _canvasGroupBG.Enable();
        return _loadingCts.Token;
    }

    /// <summary>
    /// The background stays up when the process stops, so its dialog shows over it.
    /// </summary>
    private async UniTask RunAndHide(LoadingProcessControllerBase process, CancellationToken token)
    {
        bool isDone = await process.StartProcess(_progressObject, token);
        if (!isDone || token.IsCancellationRequested)
        {
            return;
        }

        IsLoading = false;
        _canvasGroupBG.Disable();
    }
}
