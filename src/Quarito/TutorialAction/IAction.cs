/*
 * Cancellable async action contract returning its result through UniTask, plus an outcome enum
 * whose default is None.
 */
using System.Threading;
using Cysharp.Threading.Tasks;

namespace Quarito.TutorialAction
{
    public enum TutorialActionResult
    {
        None =  0,
        Canceled,
        Completed,
        Failed
    }

    public interface IAction<T>
    {
        UniTask<T> ExecuteAsync(CancellationToken cancellationToken);
    }
}
