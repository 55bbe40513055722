/*
 * Loading sequence for initial data, stored as a ScriptableObject asset, with two steps weighted
 * 0.7 and 0.3. The version check finishes on either server reply and returns true unless it is
 * cancelled. LoadData raises the load event, then polls every frame until the player, tutorial and
 * remote data assets all report done.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Threading;
using Cysharp.Threading.Tasks;
using Quarito.ThetaDataAPI;

[CreateAssetMenu(fileName = "LoadingDataTriggerController", menuName = "Loading controller/LoadingDataTriggerController")]
public class LoadingDataTriggerController : LoadingProcessControllerBase
{
	[SerializeField] private GameEventVoidSO _loadDataEvent;
	
	[Header("Important data")]
	[SerializeField][Space(16)] private PlayerDataAsset _mainPlayerData;
	[SerializeField] private TutorialDataAsset _tutorialDataAsset;
	[SerializeField] private RemoteDataAsset _remoteDataAsset;
	
    protected override void InitStep()
    {
		listSteps = new List<LoadingStep>()
		{
            new (CheckIsNewVersion, 0.7f, "Warm up"),
            new (LoadData, 0.3f, "Loading Data"),
		};
    }

    private async UniTask<bool> LoadData(float percentageThisStep, CancellationToken cancellationToken)
    {
	    // The done flags are polled rather than awaited, so the loads started by the event can
	    // finish in any order.
	    _loadDataEvent.Raise();
	    int totalSegment = 3;
	    UniTask mainDataTask = UniTask.WaitUntil(() =>
	    {
		    var isDone = _mainPlayerData.IsDoneLoadServerData();
			return isDone;
	    },cancellationToken: cancellationToken);
        UpdateProgress(percentageThisStep, totalSegment); 
        
        UniTask tutorialDataTask = UniTask.WaitUntil(() =>
        {
	        var isDone = _tutorialDataAsset.IsDoneLoadData();
	        return isDone;
        },cancellationToken: cancellationToken);
        UpdateProgress(percentageThisStep, totalSegment);
        
        UniTask remoteDataTask = UniTask.WaitUntil(() =>
        {
	        var isDone = _remoteDataAsset.IsDoneLoadData();
	        return isDone;
        },cancellationToken: cancellationToken);
        UpdateProgress(percentageThisStep, totalSegment);

        // All three waits run together under the caller's token, so cancellation ends the step
        // with an exception instead of returning.
        await UniTask.WhenAll(mainDataTask, tutorialDataTask, remoteDataTask);
        return true;
    }

    private async UniTask<bool> CheckIsNewVersion(float percentageThisStep, CancellationToken cancellationToken)
    {
		var isErrorTask = new UniTaskCompletionSource<CheckVersionResponse?>();
		// An error completes the source with null, so a failed version check does not fail the
		// step.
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
}
