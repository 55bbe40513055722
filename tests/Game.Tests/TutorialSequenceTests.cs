/*
 * Checks TutorialActionSequence using a step that logs its start and end times around a 500 ms
 * delay. Steps must run one after another on the frame loop, and an added null step must not break
 * the run. Cancelling must stop the running step, whether it throws or returns Canceled, so the
 * next step never starts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using Quarito.TutorialAction;
using StandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TutorialSequenceTests : GameTest
    {
        /// <summary>
        /// The log list is shared by the steps of a test, so its entries show their order across
        /// steps.
        /// </summary>
        sealed class TimedStep : IAction<TutorialActionResult>
        {
            public readonly List<string> Log;
            readonly string name;
            readonly bool endsAsCanceled;
            public TimedStep(List<string> log, string name, bool endsAsCanceled = false) { Log = log; this.name = name; this.endsAsCanceled = endsAsCanceled; }

            public async UniTask<TutorialActionResult> ExecuteAsync(CancellationToken token)
            {
                Log.Add($"{name} start {Time.time:0.0}");
                // SuppressCancellationThrow turns cancellation into a true result instead of an
                // exception, so the step itself chooses between returning Canceled and throwing.
                if (await UniTask.Delay(500, cancellationToken: token).SuppressCancellationThrow())
                {
                    // Some steps end as canceled instead of throwing, as the guided click steps do.
                    if (endsAsCanceled) return TutorialActionResult.Canceled;
                    throw new OperationCanceledException(token);
                }
                Log.Add($"{name} end {Time.time:0.0}");
                return TutorialActionResult.Completed;
            }
        }

        [Fact]
        public void StepsRunOneAfterAnotherOnTheFrameLoop()
        {
            var log = new List<string>();
            var sequence = new TutorialActionSequence<TutorialActionResult>();
            sequence.AddAction(new TimedStep(log, "a"));
            sequence.AddAction(null);
            sequence.AddAction(new TimedStep(log, "b"));
            float start = Time.time;

            var run = sequence.Run();
            Assert.True(Player.RunUntil(() => run.Status != UniTaskStatus.Pending, 5f));

            Assert.Equal(UniTaskStatus.Succeeded, run.Status);
            // Each step takes 0.5 s, so with start at 1.0, a runs from 1.0 to 1.5 and b from 1.5
            // to 2.0, each time written with one decimal.
            Assert.Equal(new[] { $"a start {start:0.0}", $"a end {start + 0.5f:0.0}", $"b start {start + 0.5f:0.0}", $"b end {start + 1f:0.0}" }, log);
        }

        /// <summary>Whether the running step throws when canceled or ends as canceled, the next step never starts.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CancelStopsTheRunningStep(bool endsAsCanceled)
        {
            var log = new List<string>();
            var sequence = new TutorialActionSequence<TutorialActionResult>();
            sequence.AddAction(new TimedStep(log, "a", endsAsCanceled));
            sequence.AddAction(new TimedStep(log, "b"));

            var run = sequence.Run();
            // Cancelling at 0.2 s falls inside a's 0.5 s delay, and the following 1 s wait would
            // be long enough for b, so a single entry (a's start) proves b never began.
            Player.Wait(0.2f);
            sequence.Cancel();
            Player.Wait(1f);

            Assert.Equal(UniTaskStatus.Canceled, run.Status);
            Assert.Single(log);
        }
    }
}
