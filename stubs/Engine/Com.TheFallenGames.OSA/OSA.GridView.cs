// Stand-in for OSA (Optimized ScrollView Adapter package), namespace
// Com.TheFallenGames.OSA.CustomAdapters.GridView: GridAdapter, GridParams, CellViewsHolder and
// CellGroupViewsHolder. Cells are grouped in rows of a fixed number of cells; every row has its holder.
using System;
using Com.TheFallenGames.OSA.Core;
using UnityEngine;

namespace Com.TheFallenGames.OSA.CustomAdapters.GridView
{
    [Serializable]
    public class GridConfig
    {
        /// <summary>The cell template; its first child (or a child named "Views") holds the cell's views.</summary>
        public RectTransform CellPrefab;

        /// <summary>Cells per row; 0 or less means the default (4).</summary>
        public int MaxCellsPerGroup = -1;
    }

    [Serializable]
    public class GridParams : BaseParams
    {
        public const int DefaultCellsPerGroup = 4;

        public GridConfig Grid = new GridConfig();

        public int CurrentUsedNumCellsPerGroup => Grid != null && Grid.MaxCellsPerGroup > 0 ? Grid.MaxCellsPerGroup : DefaultCellsPerGroup;
    }

    /// <summary>One cell of a row; ItemIndex is the cell's index in the whole grid.</summary>
    public abstract class CellViewsHolder : BaseItemViewsHolder
    {
        public RectTransform views;

        public override void CollectViews()
        {
            base.CollectViews();
            var named = root.Find("Views") as RectTransform;
            views = named != null ? named : root.childCount > 0 && root.GetChild(0) is RectTransform first ? first : root;
        }
    }

    /// <summary>A row of cells; the cells past the item count stay inactive.</summary>
    public class CellGroupViewsHolder<TCellVH> : BaseItemViewsHolder where TCellVH : CellViewsHolder, new()
    {
        public TCellVH[] ContainingCellViewsHolders { get; protected set; } = Array.Empty<TCellVH>();

        internal void Init(RectTransform groupPrefab, RectTransform parent, int itemIndex, RectTransform cellPrefab, int numCellsPerGroup)
        {
            Init(groupPrefab, parent, itemIndex);
            var cells = new TCellVH[numCellsPerGroup];
            for (int i = 0; i < numCellsPerGroup; i++)
            {
                cells[i] = new TCellVH();
                cells[i].Init(cellPrefab, root, itemIndex * numCellsPerGroup + i);
            }
            ContainingCellViewsHolders = cells;
        }
    }

    /// <summary>
    /// The grid adapter: item counts are cell counts; rows of CurrentUsedNumCellsPerGroup cells are the
    /// views holders, and UpdateCellViewsHolder runs for every active cell in index order.
    /// </summary>
    public abstract class GridAdapter<TParams, TCellVH> : OSA<TParams, CellGroupViewsHolder<TCellVH>>
        where TParams : GridParams
        where TCellVH : CellViewsHolder, new()
    {
        int _CellsCount;
        int _CellsPerGroup = GridParams.DefaultCellsPerGroup;
        RectTransform _CellsGroupPrefab;

        /// <summary>The number of cells.</summary>
        public override int GetItemsCount() => _CellsCount;

        protected override CellGroupViewsHolder<TCellVH> CreateViewsHolder(int itemIndex)
        {
            var group = new CellGroupViewsHolder<TCellVH>();
            group.Init(_CellsGroupPrefab, _Params.Content, itemIndex, _Params.Grid.CellPrefab, _CellsPerGroup);
            return group;
        }

        protected override void UpdateViewsHolder(CellGroupViewsHolder<TCellVH> newOrRecycled)
        {
            var cells = newOrRecycled.ContainingCellViewsHolders;
            int first = newOrRecycled.ItemIndex * cells.Length;
            for (int i = 0; i < cells.Length; i++)
            {
                var cell = cells[i];
                cell.ItemIndex = first + i;
                bool active = cell.ItemIndex < _CellsCount;
                cell.root.gameObject.SetActive(active);
                if (active) UpdateCellViewsHolder(cell);
            }
        }

        protected abstract void UpdateCellViewsHolder(TCellVH viewsHolder);

        private protected override void ChangeItemsCount(ItemCountChangeMode mode, int count, int index)
        {
            RequireInitialized();
            _CellsCount = NewCount(mode, _CellsCount, count, index);
            base.ChangeItemsCount(ItemCountChangeMode.RESET, (_CellsCount + _CellsPerGroup - 1) / _CellsPerGroup, -1);
        }

        private protected override int ViewsHolderIndexOf(int itemIndex) => itemIndex < 0 ? itemIndex : itemIndex / _CellsPerGroup;

        private protected override void InitTemplates()
        {
            base.InitTemplates();
            _Params.Grid ??= new GridConfig();
            _CellsPerGroup = _Params.CurrentUsedNumCellsPerGroup;
            if (_Params.Grid.CellPrefab == null)
                _Params.Grid.CellPrefab = Templates.Build("CellPrefab", transform, typeof(TCellVH), true);
            else
                _Params.Grid.CellPrefab.gameObject.SetActive(false);
            _CellsGroupPrefab = Templates.Build("CellsGroupPrefab", transform, null, false);
        }
    }
}
