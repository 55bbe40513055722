using System;
using System.Threading;
using Cysharp.Threading.Tasks;

/// <summary>
/// One step of a loading process: its work, the share of the progress bar it fills, and the title
/// shown while it runs. The work answers false to stop the process.
/// </summary>
public class LoadingStep
{
    public readonly Func<float, CancellationToken, UniTask<bool>> stepFunction;
    public readonly float percentage;
    public readonly string title;

    public LoadingStep(Func<float, CancellationToken, UniTask<bool>> stepFunction, float percentage, string title)
    {
        this.stepFunction = stepFunction;
        this.percentage = percentage;
        this.title = title;
    }
}
