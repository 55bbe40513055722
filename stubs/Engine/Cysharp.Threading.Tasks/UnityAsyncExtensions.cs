// Stand-in for Cysharp UniTask's UI bridges (the Unity async package): a control's value changes as an
// async enumerable, each change yielded in order.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Cysharp.Threading.Tasks
{
    public static class UnityAsyncExtensions
    {
        public static IUniTaskAsyncEnumerable<bool> OnValueChangedAsAsyncEnumerable(this Toggle toggle) => new EventStream<bool>(toggle.onValueChanged);
        public static IUniTaskAsyncEnumerable<float> OnValueChangedAsAsyncEnumerable(this Slider slider) => new EventStream<float>(slider.onValueChanged);
        public static IUniTaskAsyncEnumerable<string> OnValueChangedAsAsyncEnumerable(this TMP_InputField inputField) => new EventStream<string>(inputField.onValueChanged);
        public static IUniTaskAsyncEnumerable<string> OnValueChangedAsAsyncEnumerable(this InputField inputField) => new EventStream<string>(inputField.onValueChanged);

        /// <summary>Shows each value of the source in the text, until the text's object is destroyed.</summary>
        public static void BindTo(this IUniTaskAsyncEnumerable<string> source, TMP_Text text, bool rebindOnError = true)
        {
            // The rebindOnError argument is ignored here, so an error from the source ends the
            // binding; in UniTask, when it is true, the binding subscribes again after an error.
            Linq.UniTaskAsyncEnumerable.Subscribe(source, value => { if (text != null) text.text = value; }, text.GetCancellationTokenOnDestroy());
        }
    }

    /// <summary>The invocations of a UnityEvent, from the moment of enumeration; values are queued until read.</summary>
    internal sealed class EventStream<T> : IUniTaskAsyncEnumerable<T>
    {
        readonly UnityEvent<T> source;
        public EventStream(UnityEvent<T> source) => this.source = source;

        public IUniTaskAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken cancellationToken = default) => new Enumerator(source, cancellationToken);

        sealed class Enumerator : IUniTaskAsyncEnumerator<T>
        {
            readonly UnityEvent<T> source;
            readonly CancellationToken token;
            readonly Queue<T> queued = new Queue<T>();
            TaskCompletionSource<bool> waiting;

            public Enumerator(UnityEvent<T> source, CancellationToken token)
            {
                this.source = source;
                this.token = token;
                source.AddListener(OnEvent);
            }

            void OnEvent(T value)
            {
                queued.Enqueue(value);
                waiting?.TrySetResult(true);
            }

            public T Current { get; private set; }

            public async UniTask<bool> MoveNextAsync()
            {
                while (queued.Count == 0)
                {
                    waiting = new TaskCompletionSource<bool>();
                    try { await waiting.Task.WaitAsync(token); }
                    catch (System.OperationCanceledException) { return false; }
                }
                Current = queued.Dequeue();
                return true;
            }

            public UniTask DisposeAsync()
            {
                source.RemoveListener(OnEvent);
                return UniTask.CompletedTask;
            }
        }
    }
}
