/*
 * Loads the login scene as a single step that carries the full progress weight of 1.0.
 */
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using Quarito.WebRequestService;

[CreateAssetMenu(fileName = "LoadingStartToLoginController", menuName = "Loading controller/LoadingStartToLoginController")]
public class LoadingStartToLoginController : LoadingProcessControllerBase
{
    protected override void InitStep()
    {
        listSteps = new List<LoadingStep>()
        {
            new LoadingStep(LoadingLoginScene, 1f, "Preparing your account"),
        };
    }

    /// <summary>
    /// Loads Constant.SCENE_LOGIN in Single mode. Cancellation is checked only after the load
    /// completes, before progress is reported.
    /// </summary>
    private async UniTask<bool> LoadingLoginScene(float percentageThisStep, CancellationToken cancellationToken)
    {
        await AddressablesManager.LoadSceneAsync(Constant.SCENE_LOGIN, LoadSceneMode.Single,true,100);
        if(cancellationToken.IsCancellationRequested)
            throw new System.OperationCanceledException();
        UpdateProgress(percentageThisStep);

        return true;
    }
}
