/*
 * Loading sequence, stored as a ScriptableObject asset, that brings the player to the home scene.
 * InitStep lists six steps whose progress fractions sum to 1.0: version check, asset download,
 * home scene load, game server connection, and then waits for the waiting room and for the local
 * lobby flag. Each waiting step has a 5 s timeout linked to the caller's token. When the caller
 * cancels, the step rethrows; when the timeout fires, the step returns false after calling the
 * network handler. The last two waits are skipped when the remote data asks for home without a
 * lobby.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using GameFeatures;
using GameFeatures.DailyReward;
using GameFeatures.Friend;
using GameFeatures.Party;
using GameFeatures.PlayerQualification;
using GameFeatures.ReconnectGame;
using GameFeatures.Trophy;
using GameFeatures.UserProfile;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using Quarito;
using Quarito.BackendServerCheckInput;
using Quarito.ThetaDataAPI;
using Quarito.ThetaData;
using Quarito.Assets;
using Quarito.ThetaLeaderboardAPI;
using Quarito.WebSocket;
using EventType = Quarito.EventType;
using Random = UnityEngine.Random;

[CreateAssetMenu(fileName = "LoadingBattleEndToHome", menuName = "Loading controller/LoadingBattleEndToHome")]
public class LoadingBattleEndToHome : LoadingProcessControllerBase
{
	[SerializeField] private BoolComp _lobbyLocalReady;
	
	[SerializeField] private GameFeatures.Loading.Preloading.DownloadThetanRivalsAssets downloadThetanRivalsAssets;

	protected override void InitStep()
	{
		// This order matters because WaitForJoinWaitingRoom waits on the result of the
		// JoinWaitingRoom call that ConnectToGameServer makes after it connects.
		listSteps = new List<LoadingStep>()
		{
			new (CheckIsNewVersion, 0.1f, "Checking version"),
			new (DownloadAssets, 0.1f, "Downloading assets"),
			new (LoadHomeScene, 0.4f, "Loading"),
			new (ConnectToGameServer, 0.2f, "Connecting to Game Server"),
			new (WaitForJoinWaitingRoom, 0.1f, "Wait For Join Waiting Room"),
			new (WaitForLocalInstance, 0.1f, "Wait For Local"),
		};
	}
	
	private async UniTask<bool> LoadHomeScene(float percentageThisStep, CancellationToken cancellationToken)
	{
		// The scene load does not receive the token, so cancellation is checked only after the
		// load finishes. Single mode replaces all loaded scenes.
		await UnityEngine.AddressableAssets.AddressablesManager.LoadSceneAsync(remoteDataAsset.HomeSceneNameBaseOnRemote, LoadSceneMode.Single);
		if(cancellationToken.IsCancellationRequested)
			throw new OperationCanceledException();

		UpdateProgress(percentageThisStep);
		
		try
		{
			// Waits 200 ms in scaled time, and the wait can be cancelled through the token.
			await UniTask.Delay(200, false, PlayerLoopTiming.Update, cancellationToken);
			return true;
		}
		catch (OperationCanceledException e)
		{
			throw e;
		}
	}

	private async UniTask<bool> ConnectToGameServer(float percentageThisStep, CancellationToken cancellationToken)
	{
		try
		{
			CancellationTokenSource timeOutConnectToken = new CancellationTokenSource();
			// A single 5000 ms budget, counted from here, covers both websocket waits together.
			timeOutConnectToken.CancelAfter(5000);

			// The linked token cancels on either the timeout or the caller's token; the catch
			// block tells them apart by checking the caller's token.
			CancellationTokenSource linkTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeOutConnectToken.Token, cancellationToken);
			//Wait until websocket can be connected
			await UniTask.WaitUntil(() =>
			{
				return WebSocketInitializer.IsAlive;
			}, PlayerLoopTiming.Update, linkTokenSource.Token);

			// Connect is requested only after the initializer reports that it is alive.
			WebSocketInitializer.Instance.DoConnectToServer();

			await UniTask.WaitUntil(() =>
			{
				return WebSocketInitializer.Instance.IsConnected;
			}, PlayerLoopTiming.Update, linkTokenSource.Token);

			PartyService.Instance.JoinWaitingRoom();
			UpdateProgress(percentageThisStep);
			return true;
		}
		catch (OperationCanceledException e)
		{
			CommonLog.Log("Cannot establish connection to websocket server in allowed time");
			// Caller cancellation propagates as an exception; any other cancellation here is the
			// timeout, which is reported as a lost websocket connection.
			if(cancellationToken.IsCancellationRequested)
				throw e;
			CommonLog.LogError("WaitForLocalInstance timeOutConnectToken:\n" + e.StackTrace);
			NetworkAvailabilityHandler.Instance.HandleLostConnection(
				ConnectionLostCause.DisconnectWebsocket
				, "LoadingScene"
				, e.StackTrace);
			return false;
		}
		catch(Exception e) { throw e; }
	}
	
	private async UniTask<bool> WaitForJoinWaitingRoom(float percentageThisStep, CancellationToken cancellationToken)
	{	
		// When the remote data asks for home without a lobby, the step returns true at once and
		// adds no progress.
		if(remoteDataAsset.IsLoadHomeWithoutLobby)
			return true;
		try
		{
			CommonLog.Log("WaitForJoinWaitingRoom " + PartyService.Instance.IsJoinWaitingRoom.ToString());

			CancellationTokenSource timeOutConnectToken = new CancellationTokenSource();
			timeOutConnectToken.CancelAfter(5000);
			
			CancellationTokenSource linkTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeOutConnectToken.Token, cancellationToken);
			await UniTask.WaitUntil(() =>
			{
				return PartyService.Instance.IsJoinWaitingRoom;
			}, PlayerLoopTiming.Update, linkTokenSource.Token);
		
			UpdateProgress(percentageThisStep);
			CommonLog.Log("WaitForJoinWaitingRoom Done" + PartyService.Instance.IsJoinWaitingRoom.ToString());
			return true;
		}
		catch (OperationCanceledException e)
		{
			if(cancellationToken.IsCancellationRequested)
				throw e;
			CommonLog.LogError("WaitForLocalInstance timeOutConnectToken:" + e.StackTrace);
			// A timeout here is reported with the DisconnectFishnet cause, unlike the websocket
			// step.
			NetworkAvailabilityHandler.Instance.HandleLostConnection(
				ConnectionLostCause.DisconnectFishnet
				, "Loading"
				, "TimeoutConnect");
			return false;
		}
		catch(Exception e) { throw e; }
	}
	
	private async UniTask<bool> WaitForLocalInstance(float percentageThisStep, CancellationToken cancellationToken)
	{
		if(remoteDataAsset.IsLoadHomeWithoutLobby)
			return true;
		try
		{
			CommonLog.Log("WaitForLocalInstance " + _lobbyLocalReady.Value.ToString());

			CancellationTokenSource timeOutConnectToken = new CancellationTokenSource();
			timeOutConnectToken.CancelAfter(5000);
			
			CancellationTokenSource linkTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeOutConnectToken.Token, cancellationToken);
			await UniTask.WaitUntil(() =>
			{
				// _lobbyLocalReady is never set in this class; the step only polls it for up to 5
				// s.
				return _lobbyLocalReady.Value;
			}, PlayerLoopTiming.Update, linkTokenSource.Token);
		
			UpdateProgress(percentageThisStep);
			CommonLog.Log("WaitForLocalInstance Done" + _lobbyLocalReady.Value.ToString());
			return true;
		}
		catch (OperationCanceledException e)
		{
			if(cancellationToken.IsCancellationRequested)
				throw e;
			CommonLog.LogError("WaitForLocalInstance timeOutConnectToken:" + e.StackTrace);
			// A timeout here forces a disconnect instead of reporting a lost connection.
			NetworkAvailabilityHandler.Instance.ForceDisconnect();
			return false;
		}
		catch(Exception e) { throw e; }
	}
	private async UniTask<bool> DownloadAssets(float percentageThisStep, CancellationToken cancellationToken)
	{
		// The download does not receive the token, so cancellation is checked only after it
		// completes.
		await downloadThetanRivalsAssets.DownloadAssets(percentageThisStep);

		if(cancellationToken.IsCancellationRequested)
			throw new OperationCanceledException();
		
		UpdateProgress(percentageThisStep);
		
		return true;
	}
	private async UniTask<bool> CheckIsNewVersion(float percentageThisStep, CancellationToken cancellationToken)
	{
		try
		{
			var isErrorTask = new UniTaskCompletionSource<CheckVersionResponse?>();
			// Success and error both complete the source, with error completing it with null, so
			// the step returns true either way. Only cancellation of the caller's token ends the
			// step with an exception.
			ThetaDataAPI.CheckNewVersion((result) =>
			{
				isErrorTask.TrySetResult(result);
			},
			(error) =>
			{
				isErrorTask.TrySetResult(null);
			});
			
			await isErrorTask.Task.AttachExternalCancellation(cancellationToken);
			return true;
		}
		catch (OperationCanceledException e)
		{
			throw e;
		}
	}
}
