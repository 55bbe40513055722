/*
 * Loading controller asset with two steps, weighted 0.4 and 0.6. The first loads the tutorial
 * loading scene additively, and the second waits briefly and then logs a successful login.
 * InitStep fills the base class step list, and each step receives its share of progress and a
 * cancellation token.
 */
using Cysharp.Threading.Tasks;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;

[CreateAssetMenu(fileName = "LoadingToFirstBattle", menuName = "Loading controller/LoadingToFirstBattle")]
public class LoadingToFirstBattle : LoadingProcessControllerBase
{
    
    [SerializeField]
    private GameEventVoidSO _startTutGameEvent;
    
    [SerializeField]
    private ThetanAnalyticAsset _thetanAnalyticAsset;

    protected override void InitStep()
    {
        listSteps = new List<LoadingStep>()
        {
            new LoadingStep(LoadLoadingTutorialScene, 0.4f, "Warm up"),
            new LoadingStep(WaitForDoneEffect, 0.6f, "Coming right now")
        };
    }

    private async UniTask<bool> LoadLoadingTutorialScene(float percentageThisStep, CancellationToken cancellationToken)
    {
        // Additive mode keeps the current scene loaded alongside the new one.
        var loadSceneGritzyMonkeyTask = AddressablesManager.LoadSceneAsync(Constant.SCENE_LOADING_GAME_TUTORIAL, LoadSceneMode.Additive).ToUniTask();
        UpdateProgress(percentageThisStep, 1f);
        await UniTask.WhenAll(loadSceneGritzyMonkeyTask);
        // Cancellation is checked only after the load finishes. If this throws, the scene is
        // already loaded but the tutorial start event is not raised.
        if (cancellationToken.IsCancellationRequested)
        {
            throw new System.OperationCanceledException();
        }
        _startTutGameEvent?.Raise();
        return true;
    }

    private async UniTask<bool> WaitForDoneEffect(float percentageThisStep, CancellationToken cancellationToken)
    {
        try
        {
            // This delay observes the token, so cancelling skips both the progress update and the
            // login log.
            await UniTask.Delay(800, false, cancellationToken: cancellationToken);
            UpdateProgress(percentageThisStep, 1f);
            _thetanAnalyticAsset.LogLoginSuccess();
            return true;
        }
        catch (System.OperationCanceledException operationCancelledException)
        {
            throw operationCancelledException;
        }
    }
}
