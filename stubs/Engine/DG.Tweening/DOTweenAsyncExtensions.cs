// Stand-in for UniTask's DOTween bridge (Cysharp.Threading.Tasks, DOTweenAsyncExtensions): awaiting a
// tween, and AwaitForComplete; both finish when the tween completes or is killed.
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using DG.Tweening;
using StandIn;

namespace Cysharp.Threading.Tasks
{
    public enum TweenCancelBehaviour
    {
        Kill, KillWithCompleteCallback, Complete, CompleteWithSequenceCallback, CancelAwait,
        KillAndCancelAwait, KillWithCompleteCallbackAndCancelAwait, CompleteAndCancelAwait, CompleteWithSequenceCallbackAndCancelAwait,
    }

    public static class DOTweenAsyncExtensions
    {
        /// <summary>`await tween`: resumes on the loop once the tween completes or is killed.</summary>
        public static TaskAwaiter GetAwaiter(this Tween tween) => tween.AsyncWaitForCompletion().GetAwaiter();

        /// <summary>Waits for the tween's completion (or kill); on cancellation the behaviour says what happens to the tween and to the wait.</summary>
        public static UniTask AwaitForComplete(this Tween tween, TweenCancelBehaviour tweenCancelBehaviour = TweenCancelBehaviour.Kill, CancellationToken cancellationToken = default)
        {
            var done = tween.AsyncWaitForCompletion();
            if (!cancellationToken.CanBeCanceled || done.IsCompleted) return new UniTask(done);
            var source = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            CancellationTokenRegistration registration = default;
            tween.WhenFinished(() => { registration.Dispose(); source.TrySetResult(true); });
            if (source.Task.IsCompleted) return new UniTask(source.Task);
            registration = cancellationToken.Register(() => OnLoop(() =>
            {
                if (tweenCancelBehaviour >= TweenCancelBehaviour.CancelAwait) source.TrySetCanceled(cancellationToken);
                switch (tweenCancelBehaviour)
                {
                    case TweenCancelBehaviour.Kill: case TweenCancelBehaviour.KillAndCancelAwait: tween.Kill(); break;
                    case TweenCancelBehaviour.KillWithCompleteCallback: case TweenCancelBehaviour.KillWithCompleteCallbackAndCancelAwait: tween.Kill(true); break;
                    case TweenCancelBehaviour.Complete: case TweenCancelBehaviour.CompleteAndCancelAwait: tween.Complete(); break;
                    case TweenCancelBehaviour.CompleteWithSequenceCallback: case TweenCancelBehaviour.CompleteWithSequenceCallbackAndCancelAwait: tween.Complete(true); break;
                }
                source.TrySetResult(true);
            }));
            return new UniTask(source.Task);
        }

        static void OnLoop(Action action)
        {
            if (Player.OnLoopThread) action();
            else Player.Post(action);
        }
    }
}
