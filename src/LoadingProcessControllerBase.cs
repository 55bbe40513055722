using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// A loading process: its steps run in order, each filling its share of the progress bar; a step
/// that answers false or throws stops the process.
/// </summary>
public abstract class LoadingProcessControllerBase : ScriptableObject
{
    [SerializeField] protected RemoteDataAsset remoteDataAsset;
    [SerializeField] private bool isShowProgress = true;

    protected List<LoadingStep> listSteps = new List<LoadingStep>();
    private LoadingProgressObject progressObject;
    private float currentProgress;

    protected abstract void InitStep();

    /// <summary>
    /// Runs the steps; true when every step finished, false when one stopped the process.
    /// </summary>
    public async UniTask<bool> StartProcess(LoadingProgressObject progress, CancellationToken cancellationToken)
    {
        progressObject = progress;
        currentProgress = 0f;
        progressObject.ResetProgress(isShowProgress);
        InitStep();
        foreach (var step in listSteps)
        {
            progressObject.SetTitle(step.title);
            bool isDone;
            try
            {
                isDone = await step.stepFunction(step.percentage, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                CommonLog.Log($"{name} cancelled at {step.title}");
                return false;
            }
            catch (Exception e)
            {
                CommonLog.LogError($"{name} failed at {step.title}: {e}");
                return false;
            }

            if (!isDone)
            {
                CommonLog.Log($"{name} stopped at {step.title}");
                return false;
            }
        }

        progressObject.ForceDone();
        await UniTask.WaitUntil(progressObject.IsAnimProgressDone, cancellationToken: cancellationToken);
        OnDoneProcess();
        return true;
    }

    /// <summary>
    /// Adds a share of the bar: the step's percentage, or one of its segments.
    /// </summary>
    protected void UpdateProgress(float percentageThisStep, float totalSegment = 1f)
    {
        currentProgress = Mathf.Min(1f, currentProgress + percentageThisStep / totalSegment);
        progressObject.UpdateCurrentProgress(currentProgress);
    }

    protected virtual void OnDoneProcess()
    {
        CommonLog.Log($"{name} done");
    }
}
