/*
 * Runs tutorial actions one after another, awaiting each before starting the next, and tracks the
 * one in progress. A single owned token source lets Cancel stop the parameterless Run between
 * actions. Each action's own result is discarded, and the run returns default(T).
 */
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Quarito.TutorialAction
{
    public class TutorialActionSequence<T>
    {
        private IAction<T> _currentAction;
        private List<IAction<T>> Actions { get; }
        private CancellationTokenSource CancellationTokenSource { get; }

        public IAction<T> CurrentAction
        {
            get => _currentAction;
        }

        public int Count => Actions.Count;

        public TutorialActionSequence()
        {
            CancellationTokenSource = new CancellationTokenSource();
            Actions = new List<IAction<T>>();
        }

        public TutorialActionSequence(List<IAction<T>> actions)
        {
            // Keeps the caller's list instead of copying it, so AddAction and Cancel change that
            // list too.
            Actions = actions;

            CancellationTokenSource = new CancellationTokenSource();
        }

        public void Cancel()
        {
            // The source is never replaced. After this, a later Run() throws at its first action
            // if actions are added again, while an emptied sequence simply returns default.
            CancellationTokenSource.Cancel(false);
            Actions.Clear();
        }

        public void AddAction(IAction<T> action)
        {
            Actions.Add(action);
        }

        public UniTask<T> Run()
        {
            // Runs over a copy, so a Cancel that empties the list does not break the enumeration.
            return Sequence(new List<IAction<T>>(Actions).GetEnumerator(), CancellationTokenSource.Token);
        }

        public UniTask<T> Run(CancellationToken token)
        {
            // Uses only the caller's token, so Cancel clears the list but does not stop this run.
            return Sequence(new List<IAction<T>>(Actions).GetEnumerator(), token);
        }

        private async UniTask<T> Sequence<TEnumerator>(TEnumerator promiseFuncs,
            CancellationToken token) where TEnumerator : IEnumerator<IAction<T>>
        {
            using (promiseFuncs)
            {
                while (promiseFuncs.MoveNext())
                {
                    // A cancelled run stops before the next action, as the emptied list means.
                    token.ThrowIfCancellationRequested();
                    _currentAction = promiseFuncs.Current;
                    // Null entries are skipped, but CurrentAction still holds the last entry
                    // reached after the loop, which can be null.
                    if (_currentAction != null)
                    {
                        await _currentAction.ExecuteAsync(token);
                    }
                }
            }

            return default(T);
        }
    }
}
