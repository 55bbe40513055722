/*
 * Loading controller asset with two steps, weighted 0.4 and 0.6. The first replaces the open
 * scenes with the tutorial scene, and the second pauses briefly before reporting its share of
 * progress.
 */
using Cysharp.Threading.Tasks;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;

[CreateAssetMenu(fileName = "LoadingToTutorial", menuName = "Loading controller/LoadingToTutorial")]
public class LoadingToTutorial : LoadingProcessControllerBase
{

    protected override void InitStep()
    {
        listSteps = new List<LoadingStep>()
        {
            new LoadingStep(LoadTutorialScene, 0.4f, "Warm up"),
            new LoadingStep(WaitForNonsense, 0.6f, "Coming right now")
        };
    }

    private async UniTask<bool> LoadTutorialScene(float percentageThisStep, CancellationToken cancellationToken)
    {
        // Single mode unloads the scenes that are currently open when this scene loads.
        var loadSceneGritzyMonkeyTask = AddressablesManager.LoadSceneAsync(Constant.SCENE_TUTORIAL, LoadSceneMode.Single).ToUniTask();
        UpdateProgress(percentageThisStep, 1f);
        // The load is awaited together with a 300 ms delay, so this step lasts at least 300 ms
        // even when the scene loads faster.
        var loadAssetData = UniTask.Delay(300, false);
        await UniTask.WhenAll(loadSceneGritzyMonkeyTask, loadAssetData);
        if (cancellationToken.IsCancellationRequested)
        {
            throw new System.OperationCanceledException();
        }
        return true;

    }

    private async UniTask<bool> WaitForNonsense(float percentageThisStep, CancellationToken cancellationToken)
    {
        try
        {
            await UniTask.Delay(200, false);
        }
        catch (System.OperationCanceledException operationCancelledException)
        {
            throw operationCancelledException;
        }
        // Progress for this step is reported only after the 200 ms pause.
        UpdateProgress(percentageThisStep, 1f);
        return true;
    }

}
