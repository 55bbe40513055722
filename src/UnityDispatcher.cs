using System;
using Cysharp.Threading.Tasks;

/// <summary>
/// Runs work on the main thread at the next Update, out of the caller's own flow.
/// </summary>
public static class UnityDispatcher
{
    public static void RunOnUpdate(Action action)
    {
        RunNextUpdate(action).Forget();
    }

    private static async UniTaskVoid RunNextUpdate(Action action)
    {
        await UniTask.Yield(PlayerLoopTiming.Update);
        action();
    }
}
