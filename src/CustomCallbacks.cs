/*
 * Connects Quantum game callbacks to scene switching and player data. When a game starts, it marks
 * the main player as in game and builds the four scene callback objects. Once the session is no
 * longer paused, it sends each local player's user id. On view updates, it starts one coroutine on
 * the map loader's runner: either it waits for the map scene and then unloads the loading scene,
 * or it unloads the active scene and publishes unload callbacks. It also listens for cancel
 * commands, which only take effect after that transition has begun.
 */
using System;
using System.Collections;
using Cysharp.Threading.Tasks;
using Photon.Deterministic;
using Quantum;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;

public class CustomCallbacks : QuantumCallbacks, ICancelCommandListener
{
    /*
     * Handle other callbacks
     */
    [SerializeField] private SkinConfig skinConfig;
    /// <summary>
    /// Supplies the user id that is copied into every local player's RuntimePlayer data.
    /// </summary>
    [SerializeField] private PlayerDataAsset mainPlayerDataAsset;

    /// <summary>
    /// This object is registered with the commander in Start and removed in OnDestroy, so cancel
    /// commands reach InvokeCancelCommand only while it exists.
    /// </summary>
    [SerializeField] private CancelWatchGameAsset cancelWatchGameCommander;

    //Event
    [SerializeField] private GameEventVoidSO eventSceneGameActivated;
    [SerializeField] private GameEventVoidSO eventStartSwitchToSceneGame;
    private Coroutine _coroutine;
    /// <summary>
    /// Set on the first view update that has auto-loading enabled and a verified map. It is never
    /// cleared here, so the transition starts at most once, and cancel commands are ignored until
    /// it is set.
    /// </summary>
    private bool isCallLoadScene;

    private Quantum.CallbackUnitySceneLoadBegin _callbackUnitySceneLoadBegin;
    private Quantum.CallbackUnitySceneLoadDone _callbackUnitySceneLoadDone;
    private Quantum.CallbackUnitySceneUnloadBegin _callbackUnitySceneUnloadBegin;
    private Quantum.CallbackUnitySceneUnloadDone _callbackUnitySceneUnloadDone;
    private bool gameStart;

    #region CancelMatchmake

    //cancel match
    private void Start()
    {
        cancelWatchGameCommander.SubcriceCancelListener(this);
    }

    //cancel match
    private void OnDestroy()
    {
        cancelWatchGameCommander.UnsubcriceCancelListener(this);
    }

    System.Threading.CancellationTokenSource cancelTokenSource = new System.Threading.CancellationTokenSource();

    #endregion


    public override async void OnGameStart(QuantumGame game)
    {
        PlayerDataAsset.ChangeMainPlayerStatus(PlayerStatus.InGame);
        // preallocate the callbacks
        _callbackUnitySceneLoadBegin = new CallbackUnitySceneLoadBegin(game);
        _callbackUnitySceneLoadDone = new CallbackUnitySceneLoadDone(game);
        _callbackUnitySceneUnloadBegin = new CallbackUnitySceneUnloadBegin(game);
        _callbackUnitySceneUnloadDone = new CallbackUnitySceneUnloadDone(game);

        //Wait until game is not paused

        await UniTask.WaitUntil(() => game.Session.IsPaused == false);
        // Runs only after the session is unpaused. Each local player slot gets a new RuntimePlayer
        // carrying the same main-player user id.
        foreach (int playerId in game.GetLocalPlayers())
        {
            CommonLog.Log("CustomCallbacks - sending player: " + playerId);
            RuntimePlayer data = new RuntimePlayer();
            data.UserId = mainPlayerDataAsset.UserId;
            game.SendPlayerData(playerId, data);
        }
    }

    public override void OnUpdateView(QuantumGame game)
    {
        base.OnUpdateView(game);
        var mode = game.Configurations.Simulation.AutoLoadSceneFromMap;

        // Returning here, or on a null map, leaves isCallLoadScene false, so these checks repeat
        // on every view update until both pass.
        if (mode == SimulationConfig.AutoLoadSceneFromMapMode.Disabled)
        {
            return;
        }

        var map = game.Frames.Verified.Map;
        if (map == null)
        {
            return;
        }

        if (isCallLoadScene)
            return;
        // Set before any coroutine starts, so later view updates return early even while a switch
        // is still running.
        isCallLoadScene = true;
        // Only handling automatic scene loading/unloading
        var runner = QuantumMapLoader.Instance;
        var previousSceneName = SceneManager.GetActiveScene().name;
        var mapSceneName = map.Scene;

        // The transition starts only if the active scene is valid. Otherwise the flag stays set
        // and no coroutine ever runs.
        if (SceneManager.GetSceneByName(previousSceneName).IsValid())
        {
            CommonLog.Log($"Previous scene \"{previousSceneName}\" was loaded, starting transition with mode {mode}");

            if (mode == SimulationConfig.AutoLoadSceneFromMapMode.LoadThenUnloadPreviousScene)
            {
                _coroutine = runner.StartCoroutine(SwitchScene(previousSceneName, mapSceneName, false));
            }
            else if (mode == SimulationConfig.AutoLoadSceneFromMapMode.UnloadPreviousSceneThenLoad)
            {
                _coroutine = runner.StartCoroutine(SwitchScene(previousSceneName, mapSceneName, true));
            }
            else
            {
                // Any mode other than the two switch modes unloads the active scene and loads
                // nothing.
                _coroutine = runner.StartCoroutine(UnloadScene(previousSceneName));
            }
        }
    }

    /// <summary>
    /// Publishes unload-begin, waits for the addressable unload, then publishes unload-done. The
    /// finally block clears _coroutine when the iteration ends or throws.
    /// </summary>
    private IEnumerator UnloadScene(string sceneName)
    {
        try
        {
            PublishCallback(_callbackUnitySceneUnloadBegin, sceneName);

            yield return AddressablesManager.UnloadSceneAsync(sceneName, true);

            PublishCallback(_callbackUnitySceneUnloadDone, sceneName);
        }
        finally
        {
            _coroutine = null;
        }
    }

    /// <summary>
    /// Does not load the new scene itself. After raising the start event, it waits until a scene
    /// with that name is loaded and valid. Then it unloads the loading scene and raises the
    /// activated event.
    /// </summary>
    private IEnumerator SwitchScene(string previousSceneName, string newSceneName, bool unloadFirst)
    {
        if (string.IsNullOrEmpty(previousSceneName))
        {
            throw new ArgumentException(nameof(previousSceneName));
        }

        if (string.IsNullOrEmpty(newSceneName))
        {
            throw new ArgumentException(nameof(newSceneName));
        }

        CommonLog.Log($"Switching scenes from {previousSceneName} to {newSceneName} (unloadFirst: {unloadFirst})");

        eventStartSwitchToSceneGame.Raise();

        //wait load scene
        yield return new WaitUntil(() => SceneManager.GetSceneByName(newSceneName).isLoaded);
        yield return new WaitUntil(() => SceneManager.GetSceneByName(newSceneName).IsValid());

        // unloading
        yield return AddressablesManager.UnloadSceneAsync(LoadingGameSceneController.LoadingGameSceneName, true);
        eventSceneGameActivated.Raise();
    }

    /// <summary>
    /// Reuses the preallocated callback object, overwriting its SceneName before publishing it
    /// through the Quantum dispatcher.
    /// </summary>
    private static void PublishCallback<T>(T callback, string sceneName) where T : CallbackBase, ICallbackUnityScene
    {
        CommonLog.Log($"Publishing callback {typeof(T)} with {sceneName}");

        callback.SceneName = sceneName;
        QuantumCallback.Dispatcher.Publish(callback);
    }

    public override void OnGameResync(QuantumGame game)
    {
        CommonLog.Log("Detected Resync. Verified tick: " + game.Frames.Verified.Number);
    }

    private void HandleCancel()
    {
        isCanceling = false;
    }

    private bool isCanceling;

    /// <summary>
    /// Cancels only while a runner exists and the scene switch has begun; otherwise the call is
    /// ignored and IsDoneCancel stays true. The cancel is handled at once, as nothing of this
    /// listener's own is left to wait for.
    /// </summary>
    public void InvokeCancelCommand(bool forceDisconnect = true)
    {
        if (QuantumRunner.Default == null || isCallLoadScene == false)
            return;

        isCanceling = true;
        cancelTokenSource.Cancel();
        HandleCancel();
    }

    /// <summary>
    /// False only while a cancel is being handled; HandleCancel resets the flag.
    /// </summary>
    public bool IsDoneCancel()
    {
        return !isCanceling;
    }
}
