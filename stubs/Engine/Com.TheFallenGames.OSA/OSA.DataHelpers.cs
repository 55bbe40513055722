// Stand-in for OSA (Optimized ScrollView Adapter package), namespace Com.TheFallenGames.OSA.DataHelpers:
// SimpleDataHelper<T>, a list of models that keeps the adapter's item count in step with it.
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;

namespace Com.TheFallenGames.OSA.DataHelpers
{
    public class SimpleDataHelper<T>
    {
        readonly IOSA _Adapter;
        readonly bool _KeepVelocityOnCountChange;
        readonly List<T> _DataList = new List<T>();

        public SimpleDataHelper(IOSA iAdapter, bool keepVelocityOnCountChange = true)
        {
            _Adapter = iAdapter;
            _KeepVelocityOnCountChange = keepVelocityOnCountChange;
        }

        public int Count => _DataList.Count;

        /// <summary>The models; after changing it directly, call NotifyListChangedExternally.</summary>
        public List<T> List => _DataList;

        public T this[int index] => _DataList[index];

        public void InsertItems(int index, IList<T> models, bool freezeEndEdge = false)
        {
            _DataList.InsertRange(index, models);
            _Adapter.InsertItems(index, models.Count, freezeEndEdge, _KeepVelocityOnCountChange);
        }

        public void InsertItemsAtEnd(IList<T> models, bool freezeEndEdge = false) => InsertItems(_DataList.Count, models, freezeEndEdge);

        public void RemoveItems(int index, int count, bool freezeEndEdge = false)
        {
            _DataList.RemoveRange(index, count);
            _Adapter.RemoveItems(index, count, freezeEndEdge, _KeepVelocityOnCountChange);
        }

        /// <summary>Replaces the models (a copy is taken first, so the helper's own List may be passed).</summary>
        public void ResetItems(IList<T> models, bool freezeEndEdge = false)
        {
            var copy = new List<T>(models);
            _DataList.Clear();
            _DataList.AddRange(copy);
            _Adapter.ResetItems(_DataList.Count, freezeEndEdge, _KeepVelocityOnCountChange);
        }

        public void NotifyListChangedExternally(bool freezeEndEdge = false) =>
            _Adapter.ResetItems(_DataList.Count, freezeEndEdge, _KeepVelocityOnCountChange);
    }
}
