/*
 * Shows the minion list in a recycling grid whose items live in a data helper that is created one
 * frame after start, and keeps one selected minion across reloads, filters and item edits. Data is
 * loaded from the minion asset on start and on each later enable, and the selection falls back to
 * the player's stored choice only when none is held. Selecting a minion, by tapping a cell or by
 * stepping next or previous, updates the highlight on visible cells and raises OnItemSelected.
 * Cells bound later get their highlight when they are repainted. Confirming the selection goes
 * through the player asset's server call.
 */
using System;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using Com.TheFallenGames.OSA.DataHelpers;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using MidaTra.Runtime;
using UnityEngine;

namespace MidaTra.Runtime.Features.Minion.Grids
{
    public class MinionGridAdapter : GridAdapter<GridParams, MinionGridItemViewsHolder>
    {
        [SerializeField]
        private MinionDataAsset minionDataAsset;

        [SerializeField]
        private PlayerDataAsset playerDataAsset;

        /// <summary>
        /// Null until Start has waited its frame, so no member that uses it works before then.
        /// </summary>
        public SimpleDataHelper<MinionDataModel> Data { get; private set; }

        private MinionDataModel selectedMinionModel;

        /// <summary>
        /// Stays false until the first load finishes. This keeps OnEnable, which runs before the
        /// delayed Start, from reading data through a helper that does not exist yet.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// While true, cells are still bound to the click handler but are not repainted. The screen
        /// sets it during list resize animations.
        /// </summary>
        public bool DisableRefresh;

        protected override async void Start()
        {
            // Calling this initializes the data helper; must be called before anything else on the data helper
            await UniTask.DelayFrame(1);
            Data = new SimpleDataHelper<MinionDataModel>(this);
            base.Start();
            RetrieveDataAndUpdate();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!initialized)
                return;
            RetrieveDataAndUpdate();
        }

        public void ChangeMinionData(string minionId, MinionDataModel newMinionData)
        {
            // The held selection is swapped too, so highlight checks and the server call use the
            // updated model.
            if (selectedMinionModel.Id == minionId)
            {
                selectedMinionModel = newMinionData;
            }
            var list = Data.List;
            // Every entry with this id is replaced, not only the first one.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Id == minionId)
                {
                    list[i] = newMinionData;
                }
            }
            Data.NotifyListChangedExternally();
        }

        protected override void CollectItemsSizes(ItemCountChangeMode changeMode, int count,
            int indexIfInsertingOrRemoving,
            ItemsDescriptor itemsDesc)
        {
            base.CollectItemsSizes(changeMode, count, indexIfInsertingOrRemoving, itemsDesc);
        }

        protected override CellGroupViewsHolder<MinionGridItemViewsHolder> CreateViewsHolder(int itemIndex)
        {
            var viewsHolder = base.CreateViewsHolder(itemIndex);
            return viewsHolder;
        }

        protected override void UpdateCellViewsHolder(MinionGridItemViewsHolder newOrRecycled)
        {
            MinionDataModel item = Data[newOrRecycled.ItemIndex];
            newOrRecycled.MinionItemView.OnClick = OnAnItemSelect;
            // The click handler is assigned before this check, so taps keep working while repaints
            // are suspended.
            if (DisableRefresh) return;
            // Recycled cells get their highlight here by comparing ids, because OnAnItemSelect
            // only reaches the cells that are visible at that moment.
            newOrRecycled.Repaint(item, selectedMinionModel.Id.Equals(item.Id));
        }

        public void AddItemsAt(int index, IList<MinionDataModel> items)
        {
            Data.List.InsertRange(index, items);
            Data.NotifyListChangedExternally();
        }

        public void RemoveItemsFrom(int index, int count)
        {
            Data.List.RemoveRange(index, count);
            Data.NotifyListChangedExternally();
        }

        public void SetItems(IList<MinionDataModel> items)
        {
            Data.ResetItems(items);
        }

        private void RetrieveDataAndUpdate()
        {
            List<MinionDataModel> newItems = minionDataAsset.GetListMinionModel();
            CommonLog.Log("RetrieveDataAndUpdate: " + newItems.Count);
            OnDataRetrieved(newItems);
            initialized = true;
        }

        private void OnDataRetrieved(List<MinionDataModel> newItems)
        {
            Data.List.Clear();
            Data.List.AddRange(newItems);

            // A selection held from an earlier load survives the reload; the player's stored
            // minion is used only when none is held.
            if (selectedMinionModel.IsEmpty())
            {
                selectedMinionModel = playerDataAsset.GetSelectedMinionModel();
            }
            // Raising the selection here lets listeners set up their views for the initial minion.
            OnAnItemSelect(selectedMinionModel);
            Data.NotifyListChangedExternally();
        }

        private void OnAnItemSelect(MinionDataModel selected)
        {
            selectedMinionModel = selected;
            // Only cells currently shown are updated. Cells whose model is empty have not been
            // bound yet and are skipped.
            foreach (var viewsHolder in _VisibleItems)
            {
                foreach (var minionGridItemViewsHolder in viewsHolder.ContainingCellViewsHolders)
                {
                    var itemModel = minionGridItemViewsHolder.MinionDataModel;
                    if(itemModel.IsEmpty()) continue;
                    minionGridItemViewsHolder.MinionItemView.SelectItem(itemModel.Id.Equals(selected.Id));
                }
            }

            OnItemSelected?.Invoke(selected);
        }

        public event Action<MinionDataModel> OnItemSelected;

        public void SelectNextItem()
        {
            // Adding Count before stepping keeps the index non-negative before the modulo, so the
            // last item wraps to the first: index 4 of 5 gives (4+5+1)%5 = 0. If the selection is
            // not in the list, FindIndex returns -1 and (-1+5+1)%5 = 0 picks the first item. The
            // list must not be empty, or the modulo throws.
            var index = Data.List.FindIndex(x => x.Id.Equals(selectedMinionModel.Id));
            index += Data.List.Count;
            index += 1;
            index = index % Data.List.Count;
            OnAnItemSelect(Data.List[index]);
        }

        public void SelectPreviousItem()
        {
            // Index 0 of 5 gives (0+5-1)%5 = 4, which wraps to the last item. A selection missing
            // from the list gives (-1+5-1)%5 = 3.
            var index = Data.List.FindIndex(x => x.Id.Equals(selectedMinionModel.Id));
            index += Data.List.Count;
            index -= 1;
            index = index % Data.List.Count;
            OnAnItemSelect(Data.List[index]);
        }

        public void FilterBy(HeroRarity rarity)
        {
            // The filtered list replaces all items, and the held selection is kept even if it is
            // not in the new list.
            var list = minionDataAsset.GetListMinionByRarity(rarity);
            SetItems(list);
        }

        public void SelectCurrentItem(Action onDoneCallback)
        {
            // The callback runs only on success. A failure is only logged, so the caller is not
            // notified.
            playerDataAsset.CallServerSetMinionUsing(selectedMinionModel,
                () => { onDoneCallback?.Invoke(); },
                errorCode => { CommonLog.LogError($"Set minion using fail with error code {errorCode}"); });
        }
    }
}
