/*
 * Provides a value-type enumerator over arrays that implements IEnumerator<T>, so it can be handed
 * to generic code as an IEnumerator<T> implementation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Quarito.TutorialAction
{
    internal static class ArrayExtensions
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static Enumerator<T> GetGenericEnumerator<T>(this T[] array)
        {
            return new Enumerator<T>(array);
        }

        /// <summary>
        /// Starts before the first element at index -1. Each MoveNext moves one slot and reports
        /// whether it is still inside the array, so a 3-element array gives true three times, then
        /// false. Reset does nothing, so the enumerator cannot be rewound, and reading Current
        /// before the first MoveNext indexes -1 and throws.
        /// </summary>
        public struct Enumerator<T> : IEnumerator<T>
        {
            private readonly T[] _collection;
            private int _index;

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            internal Enumerator(T[] array)
            {
                _index = -1;
                _collection = array;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public bool MoveNext()
            {
                return ++_index < _collection.Length;
            }

            public T Current
            {
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                get => _collection[_index];
            }

            object IEnumerator.Current => Current;
            void IEnumerator.Reset() { }
            void System.IDisposable.Dispose() { }
        }
    }
}
