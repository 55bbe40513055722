/*
 * Drives startup into the home screen through six steps weighted 0.3, 0.2, 0.2, 0.1, 0.1 and 0.1,
 * summing to 1.0. It downloads assets and waits for the data assets to finish. It then opens the
 * websocket and asks PartyService to join the waiting room, and loads the home scene. The last two
 * steps wait for that join and for the local lobby instance. The last two steps are skipped when
 * remoteDataAsset.IsLoadHomeWithoutLobby is set. isForceReload is shared by those two wait steps.
 * The first timeout forces a disconnect, and a later timeout reports a lost connection instead.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using GameFeatures.Loading.Preloading;

using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using UnityScreenNavigator.Runtime.Interactivity;
using UnityEngine;
using Quarito;
using Quarito.WebSocket;

[CreateAssetMenu(fileName = "LoadingStartToHomeController", menuName = "Loading controller/LoadingStartToHomeController")]
public class LoadingStartToHomeController : LoadingProcessControllerBase
{
    [SerializeField] private GameEventVoidSO syncDataEvent;
    [Header("Important data")]
    [Space(16)]
    [SerializeField] DataAsset[] importantDatas;
    [Header("Analytic")]
    [Space(16)]
    [SerializeField] private ThetanAnalyticAsset thetanAnalyticAsset;

    [Space(16)]
    [SerializeField] private BoolComp _lobbyLocalReady;
    [SerializeField] private DownloadThetanRivalsAssets downloadThetanRivalsAssets;
    [SerializeField] private TutorialDataAsset tutorialDataAsset;


    /// <summary>
    /// Set by the first timeout in either wait step. It is cleared by OnDoneProcess and by any
    /// exception other than a cancellation.
    /// </summary>
    private bool isForceReload = false;

    protected override void InitStep()
    {
        listSteps = new List<LoadingStep>
        {
            new LoadingStep(DownloadAssets, 0.3f, "Downloading assets"),
            new LoadingStep(WaitForImportantData, 0.2f, "Wait for data"),
            new LoadingStep(ConnectToGameServer, 0.2f, "Connecting to Game Server"),
            new LoadingStep(LoadHomeScene, 0.1f, "Loading"),
            new LoadingStep(WaitForJoinWaitingRoom, 0.1f, "Wait For Joining Room"),
            new LoadingStep(WaitForLocalInstance, 0.1f, "Wait For Local"),
        };
    }

    /// <summary>
    /// Builds one Update-polled WaitUntil per non-null asset on IsDoneLoadData and awaits them all
    /// together. UpdateProgress runs once per array slot, null slots included, with the array
    /// length passed in. Afterwards it logs login success and stamps LoginTutorial with Time.time.
    /// </summary>
    private async UniTask<bool> WaitForImportantData(float percentageThisStep, CancellationToken cancellationToken)
    {
        CommonLog.Log("WaitForImportantData");
        List<UniTask> listTask = new List<UniTask>();
        for (int i = 0; i < importantDatas.Length; i++)
        {
            // Unity object truthiness skips both null and destroyed entries.
            if (importantDatas[i])
            {
                CommonLog.Log("Waiting Data: " + importantDatas[i].name);
                listTask.Add(UniTask.WaitUntil(importantDatas[i].IsDoneLoadData, PlayerLoopTiming.Update, cancellationToken));
            }

            UpdateProgress(percentageThisStep, importantDatas.Length);
        }

        // With no valid entries, the list is empty and WhenAll completes at once.
        await UniTask.WhenAll(listTask);
        CommonLog.Log("WaitForImportantData Done");
        thetanAnalyticAsset.LogLoginSuccess();

        tutorialDataAsset.LoginTutorial = Time.time;

        return true;
    }

    /// <summary>
    /// Cancellation is checked only after the scene load finishes, so a cancel during the load
    /// takes effect afterwards.
    /// </summary>
    private async UniTask<bool> LoadHomeScene(float percentageThisStep, CancellationToken cancellationToken)
    {
        await AddressablesManager.LoadSceneAsync(remoteDataAsset.HomeSceneNameBaseOnRemote, LoadSceneMode.Single,true,100);
        if(cancellationToken.IsCancellationRequested)
            throw new OperationCanceledException();
        UpdateProgress(percentageThisStep);

        return true;
    }

    /// <summary>
    /// Polls IsJoinWaitingRoom, which is requested at the end of ConnectToGameServer, for up to 15
    /// seconds of real time.
    /// </summary>
    private async UniTask<bool> WaitForJoinWaitingRoom(float percentageThisStep, CancellationToken cancellationToken)
    {
        if (remoteDataAsset.IsLoadHomeWithoutLobby)
        {
            return true;
        }

        try
        {
            CommonLog.Log("WaitForJoinWaitingRoom " + PartyService.Instance.IsJoinWaitingRoom);

            var timeOutConnectToken = new CancellationTokenSource();
            timeOutConnectToken.CancelAfter(15 * 1000);
            
            var linkTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeOutConnectToken.Token, cancellationToken);
            
            await UniTask.WaitUntil(() => PartyService.Instance.IsJoinWaitingRoom, timing: PlayerLoopTiming.Update, cancellationToken: linkTokenSource.Token);
            UpdateProgress(percentageThisStep);

            CommonLog.Log("WaitForJoinWaitingRoom Done" + PartyService.Instance.IsJoinWaitingRoom);

            return true;
        }
        catch (OperationCanceledException e)
        {
            // Separates a cancel of the whole step, which is rethrown, from the 15-second timeout,
            // which is handled here.
            if(cancellationToken.IsCancellationRequested)
                throw e;
            
            CommonLog.LogError("WaitForJoinWaitingRoom timeOutConnectToken:" + e.StackTrace);
            // Example: the first timeout sets the flag and forces a disconnect. If either wait
            // step times out again before the flag is cleared, the loss is reported as
            // DisconnectWebsocket.
            if (!isForceReload)
            {
                isForceReload = true;
                NetworkAvailabilityHandler.Instance.ForceDisconnect();
            }
            else
            {
                NetworkAvailabilityHandler.Instance.HandleLostConnection(ConnectionLostCause.DisconnectWebsocket, "Loading", "WaitForJoinWaitingRoom");
            }

            return false;
        }
        catch (Exception e)
        {
            isForceReload = false;

            throw e;
        }
    }

    /// <summary>
    /// Same timeout handling as WaitForJoinWaitingRoom, and it shares isForceReload with it. Here
    /// it polls _lobbyLocalReady, and a repeated timeout is reported as DisconnectFishnet.
    /// </summary>
    private async UniTask<bool> WaitForLocalInstance(float percentageThisStep, CancellationToken cancellationToken)
    {
        if (remoteDataAsset.IsLoadHomeWithoutLobby)
        {
            return true;
        }

        try
        {
            CommonLog.Log("WaitForLocalInstance " + _lobbyLocalReady.Value);
            var timeOutConnectToken = new CancellationTokenSource();
            timeOutConnectToken.CancelAfter(15 * 1000);
            var linkTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeOutConnectToken.Token, cancellationToken);
            await UniTask.WaitUntil(() => _lobbyLocalReady.Value, timing: PlayerLoopTiming.Update,cancellationToken: linkTokenSource.Token);
            UpdateProgress(percentageThisStep);

            CommonLog.Log("WaitForLocalInstance Done" + _lobbyLocalReady.Value);

            return true;
        }
        catch (OperationCanceledException e)
        {
            if (cancellationToken.IsCancellationRequested)
                throw e;

            CommonLog.LogError("WaitForLocalInstance timeOutConnectToken:" + e.StackTrace);
            if (!isForceReload)
            {
                isForceReload = true;
                NetworkAvailabilityHandler.Instance.ForceDisconnect();
            }
            else
            {
                NetworkAvailabilityHandler.Instance.HandleLostConnection(ConnectionLostCause.DisconnectFishnet, "Loading", "TimeoutConnect");
            }

            return false;
        }
        catch (Exception e)
        {
            isForceReload = false;

            throw e;
        }
    }

    /// <summary>
    /// The download runs only once the tutorial has passed Battle1Done; otherwise the step just
    /// reports progress. The download receives this step's share as well. On failure it shows a Try
    /// Again dialog whose click is routed to HandleClick, and it returns false.
    /// </summary>
    private async UniTask<bool> DownloadAssets(float percentageThisStep, CancellationToken cancellationToken)
    {
        if (tutorialDataAsset.IsPassStep(TutorialDataModel.TutorialStep.Battle1Done))
        {
            var isDownloadSucceed = await downloadThetanRivalsAssets.DownloadAssets(percentageThisStep);
            if (isDownloadSucceed)
            {
                UpdateProgress(percentageThisStep);
                return true;
            }
            
            // The static dialog key and layer are set before ShowMessage so the alert opens in the
            // dialog container.
            AlertDialog.DialogKey = "AlertDialog";
            AlertDialog.DialogLayer = "Dialog_Container";
            
            var alertDialog = await AlertDialog.ShowMessage("Failed to download assets", "Notice", "Try Again");
            alertDialog.UserClick.Subscribe(HandleClick);
            return false;
        }
        else
        {
            if(cancellationToken.IsCancellationRequested)
                throw new OperationCanceledException();
            UpdateProgress(percentageThisStep);
            return true;
        }
    }

    /// <summary>
    /// Ignores both arguments and raises syncDataEvent. It returns an already completed
    /// UniTaskVoid.
    /// </summary>
    private UniTaskVoid HandleClick(int arg1, CancellationToken arg2)
    {
        syncDataEvent.Raise();
        return default;
    }

    /// <summary>
    /// The 15-second timeout uses CancelAfterSlim with DelayType.DeltaTime, so it counts scaled
    /// frame time on Update. The other steps use a real-time CancelAfter.
    /// WebSocketInitializer.Instance is only touched after IsAlive is true. The connect request
    /// comes before the IsConnected wait, and JoinWaitingRoom is sent only once connected.
    /// </summary>
    private async UniTask<bool> ConnectToGameServer(float percentageThisStep, CancellationToken cancellationToken)
    {
        try
        {
            var timeOutConnectToken = new CancellationTokenSource();
            timeOutConnectToken.CancelAfterSlim(15 * 1000, DelayType.DeltaTime, PlayerLoopTiming.Update);
            var linkTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeOutConnectToken.Token, cancellationToken);

            await UniTask.WaitUntil(() => WebSocketInitializer.IsAlive, timing: PlayerLoopTiming.Update, cancellationToken: linkTokenSource.Token);
            
            WebSocketInitializer.Instance.DoConnectToServer();
            await UniTask.WaitUntil(() => WebSocketInitializer.Instance.IsConnected, timing: PlayerLoopTiming.Update, cancellationToken: linkTokenSource.Token);
            
            PartyService.Instance.JoinWaitingRoom();
            
            UpdateProgress(percentageThisStep);
            return true;
        }
        catch (OperationCanceledException e)
        {
            CommonLog.Log("Cannot establish connection to websocket server in allowed time");
            
            // Unlike the wait steps, a timeout here reports the lost connection directly, with no
            // forced-disconnect first try.
            if (cancellationToken.IsCancellationRequested)
                throw e;
            
            CommonLog.LogError("WaitForLocalInstance timeOutConnectToken:\n" + e.StackTrace);
            
            NetworkAvailabilityHandler.Instance.HandleLostConnection(ConnectionLostCause.DisconnectWebsocket, "LoadingScene", e.StackTrace);

            return false;
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// Clears the timeout flag so the next run starts with the forced-disconnect attempt again.
    /// </summary>
    protected override void OnDoneProcess()
    {
        isForceReload = false;

        base.OnDoneProcess();
    }
}
