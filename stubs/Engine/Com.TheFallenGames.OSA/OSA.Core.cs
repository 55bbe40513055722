// Stand-in for OSA (Optimized ScrollView Adapter package), namespace Com.TheFallenGames.OSA.Core: the
// adapter base OSA<TParams, TItemViewsHolder>, BaseParams, BaseItemViewsHolder, IOSA, ItemsDescriptor.
// No virtualisation: every item has its own views holder under Params.Content, in index order, its root
// named after the prefab and the index (Row_3). The host may set how many items are in view (ItemsInView); the
// others' roots are then inactive, and scrolling moves that window.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Com.TheFallenGames.OSA.CustomParams;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Com.TheFallenGames.OSA.Core
{
    /// <summary>How the item count changes: replaced, items inserted at an index, or removed from one.</summary>
    public enum ItemCountChangeMode { RESET, INSERT, REMOVE }

    /// <summary>What the adapter knows of its items; handed to CollectItemsSizes.</summary>
    public class ItemsDescriptor
    {
        /// <summary>The number of views holders' items before the change being collected.</summary>
        public int itemsCount { get; internal set; }
    }

    /// <summary>The adapter as a data helper sees it.</summary>
    public interface IOSA
    {
        void ScrollTo(int itemIndex, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f);
        void ResetItems(int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false);
        void InsertItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false);
        void RemoveItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false);
    }

    /// <summary>The scroll view's parts: Content holds the items' roots.</summary>
    [Serializable]
    public class BaseParams
    {
        public RectTransform Content;
        public RectTransform Viewport;
    }

    /// <summary>One item's views: a copy of the item prefab under Content.</summary>
    public abstract class BaseItemViewsHolder
    {
        public RectTransform root;
        internal string prefabName;

        public virtual int ItemIndex { get; set; }

        /// <summary>Instantiates the prefab under parent, activates it, sets the index, then calls CollectViews.</summary>
        public virtual void Init(RectTransform rootPrefab, RectTransform parent, int itemIndex)
        {
            if (rootPrefab == null) throw new ArgumentNullException(nameof(rootPrefab), "OSA: the views holder's prefab is not set");
            var go = Object.Instantiate(rootPrefab.gameObject, parent, false);
            prefabName = rootPrefab.name;
            go.name = prefabName + "_" + itemIndex;
            root = go.transform as RectTransform ?? go.AddComponent<RectTransform>();
            go.SetActive(true);
            ItemIndex = itemIndex;
            CollectViews();
        }

        /// <summary>Looks up the views under root; overrides call base first.</summary>
        public virtual void CollectViews() { }
    }

    /// <summary>
    /// The list adapter. Start initialises it (the item prefab becomes an inactive template); item count
    /// changes then create, update in index order and destroy views holders, one per item.
    /// </summary>
    public abstract class OSA<TParams, TItemViewsHolder> : MonoBehaviour, IOSA
        where TParams : BaseParams
        where TItemViewsHolder : BaseItemViewsHolder
    {
        [SerializeField] protected TParams _Params;

        /// <summary>The views holders of the items in view, in index order: all of them unless ItemsInView is set.</summary>
        protected List<TItemViewsHolder> _VisibleItems = new List<TItemViewsHolder>();

        /// <summary>Every item's views holder, in index order (nothing is virtualised away).</summary>
        readonly List<TItemViewsHolder> _AllItems = new List<TItemViewsHolder>();

        /// <summary>Set by the host as the viewport's size would give it: how many items are in view at once (0: all).</summary>
        public int ItemsInView;

        readonly ItemsDescriptor _ItemsDesc = new ItemsDescriptor();
        double _Position = 1d;
        double _SmoothFrom, _SmoothTo;
        float _SmoothDuration, _SmoothElapsed;
        bool _SmoothScrolling;

        public bool IsInitialized { get; private set; }

        /// <summary>The parameters; created with a Viewport and Content child when the object brought none.</summary>
        public TParams Parameters => EnsureParams();

        public RectTransform Content => EnsureParams().Content;

        public int VisibleItemsCount => _VisibleItems.Count;

        /// <summary>Raised with the normalized scroll position (1 = start, 0 = end) when it changes.</summary>
        public event Action<double> ScrollPositionChanged;

        protected virtual void OnEnable() => EnsureParams();

        protected virtual void Start() => Init();

        /// <summary>Steps a running SmoothScrollTo.</summary>
        protected virtual void Update()
        {
            if (!_SmoothScrolling) return;
            _SmoothElapsed += Time.unscaledDeltaTime;
            float t = _SmoothDuration <= 0f ? 1f : Mathf.Clamp01(_SmoothElapsed / _SmoothDuration);
            if (t >= 1f) _SmoothScrolling = false;
            SetPosition(_SmoothFrom + (_SmoothTo - _SmoothFrom) * t);
        }

        /// <summary>Initialises the adapter (Start calls it): the templates are prepared and item counts may change from now on.</summary>
        public void Init()
        {
            if (IsInitialized) return;
            EnsureParams();
            InitTemplates();
            IsInitialized = true;
        }

        public virtual int GetItemsCount() => _ItemsDesc.itemsCount;

        public virtual void ResetItems(int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false) =>
            ChangeItemsCount(ItemCountChangeMode.RESET, itemsCount, -1);

        public virtual void InsertItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false) =>
            ChangeItemsCount(ItemCountChangeMode.INSERT, itemsCount, index);

        public virtual void RemoveItems(int index, int itemsCount, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false) =>
            ChangeItemsCount(ItemCountChangeMode.REMOVE, itemsCount, index);

        /// <summary>Updates every views holder again, in index order.</summary>
        public virtual void Refresh(bool contentPanelEndEdgeStationary = false, bool keepVelocity = false) =>
            ChangeItemsCount(ItemCountChangeMode.RESET, GetItemsCount(), -1);

        /// <summary>Lays the items' roots out under Content in index order.</summary>
        public virtual void ForceRebuildLayoutNow()
        {
            foreach (var vh in _AllItems)
                if (vh.root != null) vh.root.SetAsLastSibling();
        }

        /// <summary>Jumps to the item (at the offset, a fraction of the viewport, from its start); the position is recorded (normalized, 1 = first item) and reported.</summary>
        public virtual void ScrollTo(int itemIndex, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f)
        {
            if (_AllItems.Count == 0) return;
            _SmoothScrolling = false;
            SetPosition(PositionOf(itemIndex, normalizedOffsetFromViewportStart));
        }

        /// <summary>Scrolls to the item over duration seconds (stepped by Update); false when there is nothing to scroll.</summary>
        public virtual bool SmoothScrollTo(int itemIndex, float duration, float normalizedOffsetFromViewportStart = 0f, float normalizedPositionOfItemPivotToUse = 0f)
        {
            if (!IsInitialized || _AllItems.Count == 0) return false;
            _SmoothFrom = _Position;
            _SmoothTo = PositionOf(itemIndex, normalizedOffsetFromViewportStart);
            _SmoothDuration = duration;
            _SmoothElapsed = 0f;
            _SmoothScrolling = true;
            return true;
        }

        protected abstract TItemViewsHolder CreateViewsHolder(int itemIndex);

        protected abstract void UpdateViewsHolder(TItemViewsHolder newOrRecycled);

        /// <summary>Called before each count change; sizes are not used by this stand-in.</summary>
        protected virtual void CollectItemsSizes(ItemCountChangeMode changeMode, int count, int indexIfInsertingOrRemoving, ItemsDescriptor itemsDesc) { }

        // ---- the stand-in's machinery -----------------------------------------------------------------

        private protected void RequireInitialized()
        {
            if (!IsInitialized)
                throw new InvalidOperationException($"OSA ({GetType().Name}): items can change only after the adapter is initialized (its Start)");
        }

        private protected static int NewCount(ItemCountChangeMode mode, int oldCount, int count, int index)
        {
            if (count < 0) throw new ArgumentOutOfRangeException(nameof(count), count, "OSA: negative items count");
            switch (mode)
            {
                case ItemCountChangeMode.INSERT:
                    if (index < 0 || index > oldCount) throw new ArgumentOutOfRangeException(nameof(index), index, $"OSA: insert index outside 0..{oldCount}");
                    return oldCount + count;
                case ItemCountChangeMode.REMOVE:
                    if (index < 0 || index + count > oldCount) throw new ArgumentOutOfRangeException(nameof(index), index, $"OSA: removing {count} at {index} of {oldCount} items");
                    return oldCount - count;
                default:
                    return count;
            }
        }

        /// <summary>Makes one views holder per item: holders keep their place, new ones are created at the end, extra ones destroyed; then all are updated in order.</summary>
        private protected virtual void ChangeItemsCount(ItemCountChangeMode mode, int count, int index)
        {
            RequireInitialized();
            int newCount = NewCount(mode, _ItemsDesc.itemsCount, count, index);
            CollectItemsSizes(mode, count, index, _ItemsDesc);
            _ItemsDesc.itemsCount = newCount;
            int first = FirstInView();

            while (_AllItems.Count > newCount)
            {
                var extra = _AllItems[_AllItems.Count - 1];
                _AllItems.RemoveAt(_AllItems.Count - 1);
                if (extra.root != null)
                {
                    extra.root.gameObject.SetActive(false);
                    Destroy(extra.root.gameObject);
                }
            }
            for (int i = _AllItems.Count; i < newCount; i++)
                _AllItems.Add(CreateViewsHolder(i));
            for (int i = 0; i < _AllItems.Count; i++)
            {
                _AllItems[i].ItemIndex = i;
                if (_AllItems[i].root != null) _AllItems[i].root.name = _AllItems[i].prefabName + "_" + i;
            }
            ShowInView(first);
            foreach (var vh in _AllItems.ToArray())
                UpdateViewsHolder(vh);
            ForceRebuildLayoutNow();
            if (_AllItems.Count == 0) _Position = 1d;
        }

        /// <summary>How many holders the window can move over (0 when all are in view).</summary>
        int Span => ItemsInView > 0 ? Math.Max(0, _AllItems.Count - ItemsInView) : 0;

        int FirstInView() => (int)Math.Round((1d - _Position) * Span);

        /// <summary>Keeps the window at its first holder (moved back to fit), then shows the holders in it and hides the others.</summary>
        void ShowInView(int first)
        {
            first = Math.Clamp(first, 0, Span);
            if (Span > 0) _Position = 1d - (double)first / Span;
            _VisibleItems.Clear();
            for (int i = 0; i < _AllItems.Count; i++)
            {
                bool inView = ItemsInView <= 0 || (i >= first && i < first + ItemsInView);
                if (inView) _VisibleItems.Add(_AllItems[i]);
                if (ItemsInView > 0 && _AllItems[i].root != null) _AllItems[i].root.gameObject.SetActive(inView);
            }
        }

        /// <summary>The views holder that shows an item (the grid maps a cell to its row).</summary>
        private protected virtual int ViewsHolderIndexOf(int itemIndex) => itemIndex;

        double PositionOf(int itemIndex, float offset)
        {
            int n = _AllItems.Count;
            int i = ViewsHolderIndexOf(itemIndex);
            if (ItemsInView > 0)
                return Span == 0 ? 1d : 1d - (double)Math.Clamp(i - (int)(offset * ItemsInView), 0, Span) / Span;
            i = Math.Clamp(i, 0, Math.Max(n - 1, 0));
            return n <= 1 ? 1d : 1d - (double)i / (n - 1);
        }

        void SetPosition(double position)
        {
            if (position == _Position) return;
            _Position = position;
            ShowInView(FirstInView());
            ScrollPositionChanged?.Invoke(position);
        }

        private protected TParams EnsureParams()
        {
            _Params ??= (TParams)Activator.CreateInstance(typeof(TParams), true);
            if (_Params.Viewport == null) _Params.Viewport = Templates.Child("Viewport", transform);
            if (_Params.Content == null) _Params.Content = Templates.Child("Content", _Params.Viewport);
            return _Params;
        }

        /// <summary>Deactivates the item prefab as a template, or builds a blank one when none was set.</summary>
        private protected virtual void InitTemplates()
        {
            if (_Params is not BaseParamsWithPrefab withPrefab) return;
            if (withPrefab.ItemPrefab == null)
                withPrefab.ItemPrefab = Templates.Build("ItemPrefab", transform, typeof(TItemViewsHolder), false);
            else
                withPrefab.ItemPrefab.gameObject.SetActive(false);
        }
    }

    /// <summary>Blank objects for what the adapter's prefab would have held.</summary>
    internal static class Templates
    {
        public static RectTransform Child(string name, Transform parent)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            return (RectTransform)go.transform;
        }

        /// <summary>
        /// An inactive template under parent holding, on its root or on a "Views" child, the view
        /// components the holder type keeps in its fields, filled as the host fills components.
        /// </summary>
        public static RectTransform Build(string name, Transform parent, Type holderType, bool viewsChild)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.SetActive(false);
            go.transform.SetParent(parent, false);
            var views = viewsChild ? Child("Views", go.transform).gameObject : go;
            foreach (var type in ViewTypes(holderType))
                StandIn.Wiring.Fill(views.AddComponent(type));
            return (RectTransform)go.transform;
        }

        static IEnumerable<Type> ViewTypes(Type holderType)
        {
            var found = new List<Type>();
            for (var t = holderType; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var ft = f.FieldType;
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && typeof(MonoBehaviour).IsAssignableFrom(ft) &&
                        !ft.IsAbstract && !ft.ContainsGenericParameters && !found.Contains(ft))
                        found.Add(ft);
                }
            return found;
        }
    }
}
