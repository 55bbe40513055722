/*
 * A shared asset broadcasts a cancel command to registered listeners and waits for them to finish.
 * Each listener is added at most once. Invoking the command tells every listener to cancel, polls
 * each one for IsDoneCancel, and runs the callback when all are done or about five seconds have
 * passed.
 */
using Cysharp.Threading.Tasks;
using System;
using System.Collections.Generic;
using UnityEngine;
using Quarito;

[CreateAssetMenu(fileName = "CancelWatchGameTokenAsset", menuName = "Loading/CancelWatchGameTokenAsset")]
public class CancelWatchGameAsset : ScriptableObject
{
    List<ICancelCommandListener> cancelListener = new List<ICancelCommandListener>();
    
    public void SubcriceCancelListener(ICancelCommandListener listener)
    {
        if (cancelListener.Contains(listener))
            return;
        cancelListener.Add(listener);
    }

    public void UnsubcriceCancelListener(ICancelCommandListener listener)
    {
        cancelListener.Remove(listener);
    }

    /// <summary>
    /// Runs with no completion callback and with forceDisconnect at its default of true.
    /// </summary>
    public void InvokeCancelCommand()
    {
        InvokeCancelCommand(null);
    }

    public async void InvokeCancelCommand(System.Action doneCancelCallback, bool forceDisconnect = true)
    {
        // The count is taken before any listener is told to cancel. Each listener that reports
        // done lowers it by one.
        int totalListenerToWait = cancelListener.Count;

        cancelListener.ForEach((listener) =>
        {
            listener.InvokeCancelCommand(forceDisconnect);
            WaitListenerDoneCancel(listener, () =>
            {
                totalListenerToWait--;
            });
        });

        // The deadline lets the callback run even if some listener never reports done.
        int time = Quarito.Utils.GetTimestampSecond() + 5;
        await UniTask.WaitUntil(() =>
        {
            return totalListenerToWait <= 0 || time < Quarito.Utils.GetTimestampSecond();
        });

        doneCancelCallback?.Invoke();
    }

    /// <summary>
    /// Polls every frame with no cancellation, so a listener that never finishes is polled for as
    /// long as the player loop runs.
    /// </summary>
    async void WaitListenerDoneCancel(ICancelCommandListener listener, System.Action onListenerDone)
    {
        await UniTask.WaitUntil(() =>
        {
            return listener.IsDoneCancel();
        });
        onListenerDone?.Invoke();

    }
}
