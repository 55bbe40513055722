/*
 * Runs the minion browsing screen around the grid adapter, whose selection event drives everything
 * the screen shows: the name, the 3D model, the cosmetic lists, the evolve button and the select
 * button state. Rarity toggles replace the grid's items. The expand and shrink buttons play
 * animations that suspend grid repaints and cover the list with an image until a refresh has run.
 * The select button asks the grid to save the choice and closes the screen on success. The
 * cosmetic screen opened from evolve reloads the edited minion and feeds it back into the grid and
 * the screen.
 */
using System;
using System.Collections.Generic;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using GameFeatures.Common.MinionData;
using TMPro;
using MidaTra.Runtime.Features.Minion.Grids;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Localization;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Shared;
using UnityScreenNavigator.Runtime.Interactivity;
using DataTypeWrapper;

namespace MidaTra.Runtime.Features.Minion
{
    public class MinionScreen : UnityScreenNavigator.Runtime.Core.Screen.Screen
    {
        /// <summary>
        /// Appended after the localized title, so a count of 12 adds " (12)" to the end of the
        /// title.
        /// </summary>
        private const string THENION_COUNT_FORMAT_STR = " ({0})";
        /// <summary>
        /// Set on the first close and never cleared here, so repeated close, back or select
        /// callbacks pop the container only once.
        /// </summary>
        private bool _isClosing;

        [Header("Datas and configs")]
        [SerializeField]
        private MinionDataAsset minionDataAsset;

        [SerializeField]
        private PlayerDataAsset playerDataAsset;

        [SerializeField]
        private SkinConfig skinConfig;

        [Header("UI")]
        [Space(12)]
        [SerializeField]
        private MinionGridAdapter minionGridAdapter;

        [SerializeField]
        private Toggle[] toggles;

        [SerializeField]
        private Button closeButton;

        [SerializeField]
        private Button btnExpandMinionList;

        [SerializeField]
        private Button btnShrinkMinionList;
        
        [SerializeField]
        private Button btnBackButton;
        
        [Header("Select state button")]
        [Space(12)]
        [SerializeField]
        private Button selectButton;

        [SerializeField]
        private GameObject selectedObj;

        [Header("Models render")]
        [Space(12)]
        [SerializeField]
        private MinionUIInstantiator minionUIInstantiator;

        [SerializeField]
        private TextMeshProUGUI txtHeroName;

        [Header("Minion List")]
        [Space(12)]
        [SerializeField]
        private TextMeshProUGUI txtThenionCount;

        [SerializeField]
        private LocalizedString localizeThenionTitleKey;

        [SerializeField]
        private RectTransform rectMinionList;

        [SerializeField]
        private Image imgListMinionHolder;

        [SerializeField]
        private AnimationSequencerController expandMinionListAnimation;

        [SerializeField]
        private AnimationSequencerController shrinkMinionListAnimation;

        [Header("Character Info")]
        [SerializeField]
        private Button btnMinionInfo;
        
        [Header("Cosmetic")]
        [SerializeField]
        private CosmeticConfigAsset cosmeticConfigAsset;

        [SerializeField]
        private ListChooseCosmeticType listChooseEquipCosmetic;

        [SerializeField]
        private ListChooseCosmeticType miniListChooseEquipCosmetic;

        [SerializeField]
        private EvolveMinionButtonControl evolveCosmeticButtonControl;

        [SerializeField]
        private CosmeticUsingDataSO cosmeticUsingDataSO;
        
        /// <summary>
        /// The minion the screen currently shows. It is set in OnMinionSelected and replaced with
        /// fresh data after a cosmetic is equipped, and every helper that builds the detail views
        /// reads it.
        /// </summary>
        private MinionDataModel curChoosingMinion;

        protected override void Awake()
        {
            base.Awake();
            selectButton.onClick.AddListener(OnSelectClick);
            btnExpandMinionList.onClick.AddListener(ExpandMinionList);
            btnShrinkMinionList.onClick.AddListener(ShrinkMinionList);
            btnMinionInfo.onClick.AddListener(ShowMinionInfo);

            // All detail views are driven by this event, which the grid raises on its initial load
            // as well as on each tap or step.
            minionGridAdapter.OnItemSelected += OnMinionSelected;
            closeButton.onClick.AddListener(OnClose);
            btnBackButton.onClick.AddListener(OnClose);
            // Evolve opens the equip screen for the cosmetic type that matches the minion's level.
            evolveCosmeticButtonControl.OnClickEvolveCallback = ShowEquipCosmeticScreen;
            AddEventToggles();
            // Both animations suspend grid repaints as they start. ReEnableListMinion, passed in
            // when they are played, resumes the repaints.
            expandMinionListAnimation.OnStartEvent.AddListener(DisableListMinion);
            shrinkMinionListAnimation.OnStartEvent.AddListener(DisableListMinion);

            SetTextMinionCount();
        }

        private async void SetTextMinionCount()
        {
            string strTitle = await localizeThenionTitleKey.GetLocalizedStringAsync();
            // The count comes from the whole minion asset, so it does not change when a rarity
            // filter narrows the grid.
            txtThenionCount.text = strTitle + string.Format(THENION_COUNT_FORMAT_STR, minionDataAsset.GetMinionsCount());
        }

        private void DisableListMinion()
        {
            minionGridAdapter.DisableRefresh = true;
            // The holder image is shown while repaints are suspended and is hidden again by
            // ReEnableListMinion.
            imgListMinionHolder.enabled = true;
        }

        private async void ReEnableListMinion()
        {
            minionGridAdapter.DisableRefresh = false;
            // Repaints are enabled first so that the Refresh two frames later actually redraws
            // cells. The image stays on for two more frames so it covers the grid while the grid
            // redraws.
            await UniTask.DelayFrame(2);
            minionGridAdapter.Refresh();
            await UniTask.DelayFrame(2);
            imgListMinionHolder.enabled = false;
        }

        private void OnSelectClick()
        {
            // OnClose is passed as the success callback, so the screen closes only once the server
            // accepts the choice.
            minionGridAdapter.SelectCurrentItem(OnClose);
        }

        private void OnPreviousClick(AsyncUnit obj)
        {
            minionGridAdapter.SelectPreviousItem();
        }

        private void OnNextClick(AsyncUnit obj)
        {
            minionGridAdapter.SelectNextItem();
        }

        [ContextMenu("RefreshList")]
        public void RefreshList()
        {
            minionGridAdapter.Refresh();
            // Refreshes the cells and then rebuilds the layout at once, so the list is redrawn
            // without waiting for the next layout pass.
            minionGridAdapter.ForceRebuildLayoutNow();
        }

        private async void ShowMinionInfo()
        {
            var mainContainer = ScreenContainer.Find("Main_Container");
            // The window is pushed without awaiting it, and its instance is awaited separately. If
            // the created window is not a MinionDetailScreen, no data is set.
            var windowOption = new WindowOption("character_detail", true, 0, true);
            mainContainer.Push(windowOption).Forget();
            var screen = await windowOption.WindowCreated.WaitAsync() as MinionDetailScreen;
            if (screen == null)
                return;
            screen.SetData(curChoosingMinion);
        }

        private void ShowEquipCosmeticScreen()
        {
            // The cosmetic type is chosen from the minion's level through the config asset.
            var type = cosmeticConfigAsset.GetCosmeticTypeForMinionLevel(curChoosingMinion.Level);
            ShowEquipCosmeticScreen(type);
        }

        private async void ShowEquipCosmeticScreen(CosmeticAddInType cosmeticType)
        {
            var mainContainer = ScreenContainer.Find("Main_Container");
            var windowOption = new WindowOption("equip_cosmetic", true, 0, true);
            mainContainer.Push(windowOption).Forget();
            var screen = await windowOption.WindowCreated.WaitAsync() as EquipCosmeticScreen;
            screen.SetUp(curChoosingMinion, cosmeticType);
            // After equipping, the minion is reloaded by id from the asset so that later steps see
            // the new cosmetic. Then the change is broadcast, the evolve button and both cosmetic
            // lists are rebuilt, and the grid entry is replaced so its cell repaints.
            screen.OnEquipCosmetic = (type, newCosmeticId) =>
            {
                curChoosingMinion = minionDataAsset.GetMinionDataById(curChoosingMinion.Id);
                cosmeticUsingDataSO.Raise(new ChangeCosmeticArgs
                {
                    cosmeticType = type, newCosmeticId = newCosmeticId
                });
                SetUpEvolveCosmeticButton();
                minionGridAdapter.ChangeMinionData(curChoosingMinion.Id, curChoosingMinion);
                listChooseEquipCosmetic.SetUpCosmeticForMinion(curChoosingMinion, ShowEquipCosmeticScreen);
                miniListChooseEquipCosmetic.SetUpCosmeticForMinion(curChoosingMinion, ShowEquipCosmeticScreen);
                MinionUtils.GetStrEvolveSuccess(async strEvolveSuccess =>
                {
                    // The success toast appears a quarter second after the text arrives.
                    await UniTask.Delay(250);
                    Toast.Show(this, strEvolveSuccess, 3f).Forget();
                });
            };
        }

        private void AddEventToggles()
        {
            // The array needs at least four toggles, in the order all, common, epic, legendary.
            toggles[0].OnValueChangedAsAsyncEnumerable().Subscribe(OnAllMinionFilter);
            toggles[1].OnValueChangedAsAsyncEnumerable().Subscribe(OnCommonMinionFilter);
            toggles[2].OnValueChangedAsAsyncEnumerable().Subscribe(OnEpicMinionFilter);
            toggles[3].OnValueChangedAsAsyncEnumerable().Subscribe(OnLegendaryMinionFilter);
        }

        private void OnLegendaryMinionFilter(bool on)
        {
            // Off events are ignored, so only the toggle that is switched on changes the list.
            if (on)
            {
                minionGridAdapter.FilterBy(HeroRarity.LEGEND);
            }
        }

        private void OnEpicMinionFilter(bool on)
        {
            if (on)
            {
                minionGridAdapter.FilterBy(HeroRarity.EPIC);
            }
        }

        private void OnCommonMinionFilter(bool on)
        {
            if (on)
            {
                minionGridAdapter.FilterBy(HeroRarity.COMMON);
            }
        }

        private void OnAllMinionFilter(bool on)
        {
            if (on) // On All filter, show as default
            {
                // Uses the same full list that the grid loads on start.
                var list = minionDataAsset.GetListMinionModel();
                minionGridAdapter.SetItems(list);
            }
        }

        private void OnClose()
        {
            try
            {
                // Returns early on repeat calls so the container is popped only once.
                if (_isClosing)
                    return;
                _isClosing = true;
                var mainContainer = ScreenContainer.Find("Main_Container");
                mainContainer?.Pop(true);
            }
            catch (Exception e)
            {
                // Errors while popping are logged and not rethrown, so the click handler does not
                // throw.
                CommonLog.LogError($"MinionScreen OnClose Error: {e.GetBaseException()}" +
                    $"\n{e.StackTrace}");
            }
        }

        private void OnMinionSelected(MinionDataModel obj)
        {
            // Stored first because every step below reads the current minion from this field.
            curChoosingMinion = obj;

            CheckButtonStatus();
            listChooseEquipCosmetic.SetUpCosmeticForMinion(curChoosingMinion, ShowEquipCosmeticScreen);
            miniListChooseEquipCosmetic.SetUpCosmeticForMinion(curChoosingMinion, ShowEquipCosmeticScreen);
            // Applies the minion's equipped cosmetics to the shared cosmetic data and notifies its
            // listeners.
            cosmeticUsingDataSO.ApplyDataAndNotifyChange(curChoosingMinion.CosmeticUsing);
            SetUpEvolveCosmeticButton();
            txtHeroName.text = curChoosingMinion.skinInfo.HeroName;
            minionUIInstantiator.ShowMinion(curChoosingMinion.SkinId);
        }

        private void SetUpEvolveCosmeticButton()
        {
            var cosmeticAddInType = cosmeticConfigAsset.GetCosmeticTypeForMinionLevel(curChoosingMinion.Level);
            evolveCosmeticButtonControl.SetUp(curChoosingMinion, cosmeticAddInType);
        }

        public void HandleChangeMinion(MinionDataModel newMinion)
        {
            // Lets outside code switch the shown minion without changing the grid's selection.
            OnMinionSelected(newMinion);
        }

        private void CheckButtonStatus()
        {
            // Compares with the id the player has saved, not with the grid's highlight, so the
            // saved minion shows the selected marker instead of the select button.
            if (curChoosingMinion.Id == playerDataAsset.GetSelectedMinionId())
            {
                selectButton.gameObject.SetActive(false);
                selectedObj.SetActive(true);
            }
            else
            {
                selectButton.gameObject.SetActive(true);
                selectedObj.SetActive(false);
            }
        }

        private void ExpandMinionList()
        {
            // The buttons are swapped before the animation plays, so only the opposite action is
            // offered.
            btnExpandMinionList.gameObject.SetActive(false);
            btnShrinkMinionList.gameObject.SetActive(true);
            expandMinionListAnimation.Play(ReEnableListMinion);
        }

        private void ShrinkMinionList()
        {
            btnExpandMinionList.gameObject.SetActive(true);
            btnShrinkMinionList.gameObject.SetActive(false);
            shrinkMinionListAnimation.Play(ReEnableListMinion);
        }
    }
}
