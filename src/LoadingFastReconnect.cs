/*
 * Restores a match in progress after a short disconnect, through three weighted steps (0.2, 0.4,
 * 0.4) registered in InitStep. FastReconnectToQuantum rejoins the Photon room and resolves the
 * current round's map into the mapAssetRef field. LoadingToGame then loads that map and restarts
 * the Quantum session from the cached frame held by reconnectInfo, so it needs the earlier step to
 * have set mapAssetRef. Whenever a step gives up, it calls OnDoneProcess, hands control to
 * NetworkAvailabilityHandler and returns false.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;

using Quantum;
using FishNet.Managing;
using Photon.Deterministic;

using UnityScreenNavigator.Runtime.Interactivity;

using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;

[CreateAssetMenu(fileName = "LoadingFastReconnect", menuName = "Loading controller/LoadingFastReconnect")]
class LoadingFastReconnect : LoadingProcessControllerBase
{
    [SerializeField] ReconnectInfo reconnectInfo;
    [SerializeField] MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] private GameConfigs gameConfigs;
    [SerializeField] private SkinConfig skinConfig;
    [SerializeField] private IngameResourceManager ingameResourceManager;

    /// <summary>
    /// Retry budget for FastReconnectToQuantum; InitStep resets it to 3, overriding this
    /// initializer.
    /// </summary>
    int maxCountRetry = 6;
    /// <summary>
    /// Set by FastReconnectToQuantum through TryGetMapConfigAssetRef, then loaded and released by
    /// LoadingToGame.
    /// </summary>
    private AssetReference mapAssetRef;

    protected override void InitStep()
    {
        listSteps = new List<LoadingStep>
        {
            new LoadingStep(FakeLoading, 0.2f, "Reconnecting"),
            new LoadingStep(FastReconnectToQuantum, 0.4f, "Reconnecting"),
            new LoadingStep(LoadingToGame, 0.4f, "LoadingToGame"),
        };

        maxCountRetry = 3;
    }

    /// <summary>
    /// Awaits nothing and always succeeds, reporting only its progress share.
    /// </summary>
    async UniTask<bool> FakeLoading(float percentageThisStep, CancellationToken cancellationToken)
    {
        UpdateProgress(percentageThisStep);

        return true;
    }

    /// <summary>
    /// Each pass first tries ReconnectAndRejoin. If that returns a nonzero code, it reconnects with
    /// CloudRegionCode.none and an override, then rejoins by the stored room id. Success is judged
    /// by IsInRoom. With a budget of 3 and CanReconnect true, attempts 1 to 3 fail and drop the
    /// budget to 0, and a fourth failure falls back. That makes four attempts at most.
    /// </summary>
    async UniTask<bool> FastReconnectToQuantum(float percentageThisStep, CancellationToken cancellationToken)
    {
        while (true)
        {
            CommonLog.Log("FastReconnectToQuantum() Rejoin room");
            int errorCode = await PhotonManager.Instance.ReconnectAndRejoin();

            if (errorCode != 0)
            {
                await PhotonManager.Instance.ConnectToSpecificRegion(CloudRegionCode.none, overrideRegion: true);

                if (PhotonManager.Instance.IsConnectedAndReady && PhotonManager.Instance.ReJoinRoom(matchFoundDataAsset.PhotonRoomId))
                {
                    CommonLog.Log("ReJoinRoom Success");

                    // Cleared so the check after the if block depends only on IsInRoom.
                    errorCode = 0;

                    try
                    {
                        var timeOutToken = new CancellationTokenSource();
                        // Waits at most 2000 ms. The linked token also ends the wait when the step
                        // itself is cancelled. The exception is only logged, and the loop then
                        // decides from IsInRoom.
                        timeOutToken.CancelAfter(2000);
                        var linkTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeOutToken.Token, cancellationToken);

                        await UniTask.WaitUntil(() => PhotonManager.Instance.IsInRoom, timing: PlayerLoopTiming.Update, cancellationToken: linkTokenSource.Token);
                    }
                    catch (Exception e)
                    {
                        CommonLog.LogError("Wait PhotonManager.Instance.IsInRoom err - " + e.StackTrace);
                    }
                }
            }

            CommonLog.Log("FastReconnectToQuantum() Rejoin room - Check Again - " + PhotonManager.Instance.IsInRoom.ToString());

            // Fails when the room was not reached or the first rejoin failed and the fallback did
            // not succeed.
            if (!PhotonManager.Instance.IsInRoom || errorCode != 0)
            {
                if (reconnectInfo.CanReconnect() && maxCountRetry > 0)
                {
                    maxCountRetry--;
                    CommonLog.Log("FastReconnectToQuantum() fail but still has time so retry");
                }
                else
                {
                    CommonLog.LogError("FastReconnectToQuantum() Rejoin room fail, fall back to slow reconnect");
                    OnDoneProcess();
                    NetworkAvailabilityHandler.Instance.ForceDisconnect();

                    return false;
                }
            }
            else
            {
                CommonLog.Log("FastReconnectToQuantum() Rejoin room success");
                
                //check map asset
                var room = matchFoundDataAsset.ListGameId[matchFoundDataAsset.CurrentRound];

                // The map comes from ListGameId indexed by CurrentRound. An unknown mapId ends the
                // reconnect, because LoadingToGame could not load a map.
                if (!gameConfigs.TryGetMapConfigAssetRef(room.mapId, out mapAssetRef))
                {
                    CommonLog.LogError($"FastReconnectToQuantum() Failt to get map asset for game id {room.mapId}");
                    OnDoneProcess();
                    NetworkAvailabilityHandler.Instance.ForceDisconnect();
                    return false;
                }

                // Progress for this step is reported only on success.
                UpdateProgress(percentageThisStep);
                break;
            }
        }

        return true;
    }

    void HandleReconnectError()
    {
    }

    /// <summary>
    /// Order matters: map asset, then skin bundles for PeopleInRoom, then the map scene, then the
    /// Quantum start. Each stage uses what the previous one loaded. Any exception ends the process
    /// and reports a lost connection.
    /// </summary>
    private async UniTask<bool> LoadingToGame(float percentageThisStep, CancellationToken cancellationToken)
    {
        try
        {
            NetworkAvailabilityHandler.Instance.RefreshState();
            //1. Preload map
            MapAsset map = await mapAssetRef.LoadAssetAsync<MapAsset>();

            //2. Preload bundle skins
            CancellationTokenSource ctsSkin = new CancellationTokenSource();
            await ingameResourceManager.PreloadIngameBundle(map, matchFoundDataAsset.PeopleInRoom, ctsSkin.Token);

            //3. Preload ingame scene
            await PreInstantiateSceneIngame(map);

            //4. Start game - DET session
            var runtimeConfig = new RuntimeConfig();
            runtimeConfig.listPlayerData = new PlayerData[0];//for ingame intialization, leave an empty array cause data are cache already
            // Reuses the simulation settings cached at the time of the disconnect.
            runtimeConfig.SimulationConfig = reconnectInfo.CachedRuntimeConfig.SimulationConfig;

            // Starts in multiplayer mode from reconnectInfo's cached FrameData and FrameNumber.
            PhotonManager.Instance.StartQuantumGame(map.Settings.Guid, runtimeConfig, DeterministicGameMode.Multiplayer, reconnectInfo.FrameData, reconnectInfo.FrameNumber);
            // Released only after the game has been started with map.Settings.Guid.
            mapAssetRef.ReleaseAsset();

            //5. Done
            UpdateProgress(percentageThisStep);
            return true;
        }
        catch (Exception e)
        {
            CommonLog.LogError($"Loading Exception: {e.GetType()} {e.Message } callstack { e.StackTrace }");
            OnDoneProcess();

            // The lost-connection report is queued through UnityDispatcher.RunOnUpdate instead of
            // being called inside the catch.
            UnityDispatcher.RunOnUpdate(() =>
            {
                NetworkAvailabilityHandler.Instance.HandleLostConnection(ConnectionLostCause.DisconnectFishnet, "Loading", e.StackTrace);
            });

            return false;
        }
    }

    /// <summary>
    /// Loads the map's addressable scene in Single mode, which replaces the open scenes. It marks
    /// that scene active only when a scene of that name is found valid, and otherwise leaves the
    /// active scene as it is.
    /// </summary>
    async UniTask PreInstantiateSceneIngame(MapAsset mapAsset)
    {
        var settingMap = mapAsset.Settings;
        string sceneName = settingMap.Scene;

        // 1. Load new Scene
        CommonLog.Log("PreInstanctiateSceneIngame step 1");

        await AddressablesManager.LoadSceneAsync(settingMap.Scene, LoadSceneMode.Single,true,100);
        
        var sceneInstance = UnityEngine.SceneManagement.SceneManager.GetSceneByName(sceneName);
        if (sceneInstance.IsValid())
        {
            UnityEngine.SceneManagement.SceneManager.SetActiveScene(sceneInstance);
        }
        
        CommonLog.Log("PreInstanctiateSceneIngame new scene addressable loaded");
    }
}
