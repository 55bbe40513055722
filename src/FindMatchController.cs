/*
 * Drives matchmaking from the home lobby, either online through FindMatchService or as a timed
 * local match. The online path asks the service to get ready. On success it raises the start
 * event, moves the lobby animation to FINDING_MATCH and keeps the screen awake; a cancel undoes
 * these and sets the player Online. The local path starts a random countdown that Update runs
 * down, then loads the tutorial loading scene and raises the match-found event itself.
 * MatchFoundSuccess listens to that same event, so it runs after both paths.
 */
using Cysharp.Threading.Tasks;
using Main;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;

public class FindMatchController : MonoBehaviour
{
    [Header("Data")]
    [Space(16)]
    [SerializeField] private PlayerDataAsset playerDataAsset;
    [SerializeField] private MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] private TutorialDataAsset tutorialDataAsset;
    [SerializeField] private ThetanAnalyticAsset thetanAnalyticAsset;

    [Header("Event")]
    [Space(16)]
    [SerializeField] private GameEventVoidSO _matchFoundEvent;
    [SerializeField] private GameEventVoidSO _onStartFindMatchEvent;
    [SerializeField] private GameEventFloatSO _onStartFindMatchWithEstTimeEvent;
    [SerializeField] private GameEventVoidSO _onCancelFindMatchEvent;
    [SerializeField] private GameEventVoidSO _onPauseGameEvent;

    [Space(16)]
    [SerializeField] private HomeAnimationSequenceStateControl homeAnimationSequence;

    /// <summary>
    /// A positive countdown marks a local match in progress; ProcessMatchFoundLocal sets it to -1
    /// to end that state.
    /// </summary>
    public bool IsFindMatchLocal => _findMatchLocalCountdown > 0;
    private float _findMatchLocalCountdown;
    [SerializeField] private Vector2 timeRangeFindMatchLocal;
    /// <summary>
    /// Becomes true once a cancel completes, so awaiting code can react to it; nothing here sets it
    /// back to false.
    /// </summary>
    public AsyncReactiveProperty<bool> IsCancelFindMatch { get; } = new AsyncReactiveProperty<bool>(false);
    
    protected void Awake()
    {
        _onPauseGameEvent.RegisterEvent(HandlePauseGame);
        _matchFoundEvent.RegisterEvent(MatchFoundSuccess);
    }

    private void Update()
    {
        if (IsFindMatchLocal)
        {
            _findMatchLocalCountdown -= Time.deltaTime;
            if (_findMatchLocalCountdown <= 0)
            {
                // ProcessMatchFoundLocal sets the countdown to -1 before its first await, which
                // stops this branch on later frames even though the task is not awaited here.
                ProcessMatchFoundLocal();
            }
        }
    }

    /// <summary>
    /// The returned task finishes when the service reports it is ready to search, not when a match
    /// is found; an error message from the service reaches the awaiter as an exception.
    /// </summary>
    public UniTask StartProcessFindMatch()
    {
        var processFindmatchTCS = new UniTaskCompletionSource();
        CommonLog.Log($"StartProcessFindMatch userId: {playerDataAsset.UserId}");
        
        FindMatchService.Instance.CallReadyFindMatch(
            estimatedFindmatchTime =>
            {
                // The void start event makes FakeFindMatchPlayerCount pace itself on its default
                // wait time.
                _onStartFindMatchEvent.Raise();
                homeAnimationSequence.ChangeState(LobbyState.FINDING_MATCH);
                processFindmatchTCS.TrySetResult();
                // Stays in effect until OnCancelFindMatchSuccess restores the system setting.
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
            },
            errorMsg =>
            {
                processFindmatchTCS.TrySetException(new System.Exception(errorMsg));
            }
        );
        return processFindmatchTCS.Task;
    }
    
    /// <summary>
    /// Returns the player to the home lobby after any cancel outcome. The cancel event stops the
    /// fake counter, the status goes back to Online and the animation to AT_HOME, then analytics
    /// records whether the user clicked cancel.
    /// </summary>
    private void OnCancelFindMatchSuccess(CancelMatchingMessage message, bool isClickCancel = false)
    {
        _onCancelFindMatchEvent.Raise();
        IsCancelFindMatch.Value = true;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        PlayerDataAsset.ChangeMainPlayerStatus(PlayerStatus.Online);
        homeAnimationSequence.ChangeState(LobbyState.AT_HOME);
        
        thetanAnalyticAsset.LogCancelBattleSuccess(isClickCancel);
    }

    private void MatchFoundSuccess()
    {
        // During the second tutorial section this returns before any animation change or scene
        // load.
        if (tutorialDataAsset.IsInSecondSectionTutorial())
        {
            return;
        }
        
        // Each ChangeState plays a transition only if the state actually changes, so the
        // FINDING_MATCH call does nothing when the search is already shown.
        homeAnimationSequence.ChangeState(LobbyState.FINDING_MATCH);
        homeAnimationSequence.ChangeState(LobbyState.MATCH_FOUND);

        PhotonManager.Instance.IsOfflineMode = false;
        AddressablesManager.LoadSceneAsync(Constant.SCENE_LOADING_GAME, LoadSceneMode.Additive, true, 100);
    }
    
    public async UniTask StartCancelMatch(bool isClickCancel = false)
    {
        // Each guard returns without cancelling: when there is no live service, when a cancel is
        // already running, or during a local match, which has no server search to cancel.
        if (!FindMatchService.IsAlive)
        {
            return;
        }
        
        if (FindMatchService.Instance.IsCancelingFindMatch)
        {
            return;
        }
        if (IsFindMatchLocal)
        {
            return;
        }
        
        var response = await FindMatchService.Instance.CancelFindMatch();
        // A null handler is logged and still treated as a finished cancel with an empty user, so
        // the lobby leaves the finding state.
        if (response == null)
        {
            CommonLog.LogError("FindMatchService return null handler");
            OnCancelFindMatchSuccess(new CancelMatchingMessage() { User = string.Empty }, isClickCancel);
            return;
        }

        CancelMatchingMessage cancelMatchingMessage;
        if (response.Value == null)
        {
            // If the reply has not arrived yet, this waits for it. Destroying this object cancels
            // the wait, and OnCancelFindMatchSuccess is then skipped.
            cancelMatchingMessage = await response.WaitAsync()
                .AttachExternalCancellation(this.GetCancellationTokenOnDestroy());
        }
        else
        {
            cancelMatchingMessage = response.Value;
        }

        CommonLog.Log("CancelFindMatch Success");
        OnCancelFindMatchSuccess(cancelMatchingMessage, isClickCancel);
    }
    

    private void OnApplicationQuit()
    {
        CommonLog.Log("FindMatchController OnApplicationQuit");
        // Quitting asks the server to cancel any search; the task is not awaited.
        StartCancelMatch().Forget();
    }

    protected void OnDestroy()
    {
        CommonLog.Log("FindMatchController OnDestroy");
        // Unity's bool check on the asset also skips an event asset that has already been
        // destroyed.
        if (_matchFoundEvent)
        {
            _matchFoundEvent.UnRegisterEvent(MatchFoundSuccess);
        }
        _onPauseGameEvent.UnRegisterEvent(HandlePauseGame);
    }

    private void HandlePauseGame()
    {
        // A pause cancels only when the player is actually searching.
        if (PlayerDataAsset.MainPlayerStatus == PlayerStatus.FindMatch)
        {
            StartCancelMatch().Forget();
        }
    }
    	    
    public void StartProcessFindmatchOffline()
    {
        // x and y are the minimum and maximum seconds, so (3, 6) gives a countdown anywhere from 3
        // to 6 s. The same value goes to the fake counter so it paces itself to this countdown.
        _findMatchLocalCountdown = Random.Range(timeRangeFindMatchLocal.x, timeRangeFindMatchLocal.y);
        _onStartFindMatchWithEstTimeEvent.Raise(_findMatchLocalCountdown);
    }

    public async UniTask ProcessMatchFoundLocal()
    {
        // Set before the first await so that IsFindMatchLocal turns false and Update does not call
        // this again on the next frames.
        _findMatchLocalCountdown = -1;
        await AddressablesManager.LoadSceneAsync(Constant.SCENE_LOADING_GAME_TUTORIAL, LoadSceneMode.Additive, true, 100);
        // Waits until the scene is both valid and loaded, then for one more end of frame, before
        // the lobby shows MATCH_FOUND.
        await UniTask.WaitUntil(() =>
        {
            var scene = SceneManager.GetSceneByName(Constant.SCENE_LOADING_GAME_TUTORIAL);
            return scene.IsValid() && scene.isLoaded;
        });
        await UniTask.WaitForEndOfFrame(this);
        homeAnimationSequence.ChangeState(LobbyState.MATCH_FOUND);
        // Raising this also runs MatchFoundSuccess, which loads the regular loading scene unless
        // the second tutorial section is active.
        _matchFoundEvent?.Raise();
    }
}
