/*
 * Presents a hero reward. SetupView clears the hero animator flag and hides the battle-cap toast,
 * then fills the hero, skin, rarity and battle-cap texts from the skin config and the data model.
 * It also spawns the minion model and applies rarity colours. PlayFlowShowingItem plays the UI
 * sequence and raises the animator flag, then waits on _isClickButton, which the confirm button
 * sets to true and ResetView sets back to false. A separate button toggles the battle-cap
 * explanation toast.
 */
using System.Collections.Generic;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using GameFeatures.Common.MinionData;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MinionOpenRewardItem : OpenRewardItemBase<MinionDataModel>
{
    [SerializeField] private TMPro.TextMeshProUGUI _textHeroName;
    [SerializeField] private TMPro.TextMeshProUGUI _textSkinName;
    [SerializeField] private TMPro.TextMeshProUGUI _txtHeroRarity;
    [SerializeField] private TMPro.TextMeshProUGUI _txtBattleCap;
    [SerializeField] private TMPro.TextMeshProUGUI _txtBattleCapExplain;

    [SerializeField] private Button _btnConfirm;
    [SerializeField] private MinionUIInstantiator _minionUIInstantiator;
    [SerializeField] private SkinConfig _skinConfig;

    [SerializeField] private ToastPopupAnimation _toastExplainBattleCap;

    [SerializeField] private Button btnToggleToastExplainGTHC;

    [SerializeField] private List<HeroRarityGraphicColorSelector> _listHeroRarityGraphic;

    [SerializeField] private AnimationSequencerController _animationUI;
    [SerializeField] private Animator _animationHero;


    /// <summary>
    /// The gate that PlayFlowShowingItem awaits; it is written only by OnClickConfirmItem and
    /// ResetView.
    /// </summary>
    private AsyncReactiveProperty<bool> _isClickButton = new(false);

    private const string TXT_FORMAT_BATTLE_CAP_EXPLAIN =
        "<color=#FF6600>gTHC battle :</color> Remaining battles eligible for earning gTHC : <color=#0E51DB>{0}</color>";

    /// <summary>
    /// Both listeners are attached in Awake, before any reward is set up or played.
    /// </summary>
    private void Awake()
    {
        _btnConfirm.onClick.AddListener(OnClickConfirmItem);
        btnToggleToastExplainGTHC.onClick.AddListener(OnClickBtnToggleExplainGTHC);
    }

    private void OnClickBtnToggleExplainGTHC()
    {
        if (_toastExplainBattleCap.IsShowing)
        {
            _toastExplainBattleCap.HideToast();
        }
        else
        {
            _toastExplainBattleCap.ShowToast();
        }
    }

    protected override void ResetView()
    {
        _isClickButton.Value = false;
    }

    protected override async UniTask SetupView()
    {
        // The show-up flag is cleared before setup, so setting it to true in PlayFlowShowingItem
        // is a fresh change the animator can react to again.
        _animationHero.SetBool(AnimConstants.I_SHOW_UP_HERO_OPEN_BOX, false);
        _toastExplainBattleCap.ForceHideImediately();

        var skinInfo = _skinConfig.GetSkinInfo(_currentData.SkinId);
        _textHeroName.text = skinInfo.HeroName;
        _textSkinName.text = skinInfo.SkinName;

        // The rarity label is written inside a callback, so it may be filled after this line
        // rather than straight away.
        MinionUtils.GetStrHeroRarity(skinInfo, (strHeroRarity) => { _txtHeroRarity.text = strHeroRarity; });

        // For example, a current cap of 3 and a max of 10 shows "3/10", and the explanation shows
        // 7 remaining battles.
        _txtBattleCap.text = string.Format("{0}/{1}", _currentData.CurrencBattleCap, _currentData.MaxBattleCap);
        _txtBattleCapExplain.text = string.Format(TXT_FORMAT_BATTLE_CAP_EXPLAIN,
            _currentData.MaxBattleCap - _currentData.CurrencBattleCap);

        // Awaited so the model is in place before the rarity graphics are applied and before the
        // show flow starts.
        await _minionUIInstantiator.ShowMinion(_currentData.SkinId);

        foreach (var heroRarityController in _listHeroRarityGraphic)
        {
            heroRarityController.ApplyRarity(skinInfo.HeroRarity);
        }
    }

    protected override async UniTask PlayFlowShowingItem()
    {
        base.PlayFlowShowingItem().Forget();
        _animationUI.Play();
        _animationHero.SetBool(AnimConstants.I_SHOW_UP_HERO_OPEN_BOX, true);

        // Holds the reward sequence until the player presses confirm.
        await _isClickButton.WaitAsync();
    }

    private void OnClickConfirmItem()
    {
        // The toast is hidden before the flow is released, so it does not stay visible over the
        // next reward.
        _toastExplainBattleCap.ForceHideImediately();
        _isClickButton.Value = true;
    }
}
