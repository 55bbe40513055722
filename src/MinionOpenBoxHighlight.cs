/*
 * Highlight popup for a hero reward. SetUpUI resets the show-up animation and the explanation
 * toast, fills hero and skin names, rarity and battle cap texts, and waits for the hero model to
 * load. It then applies rarity colors and reports done. ShowItem shows the canvas and starts both
 * animations, but the completion callback only runs when the confirm button is clicked.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using TMPro;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;
using Quarito.Localization;
using Quarito.Sound;
using GameFeatures.Common.MinionData;
using static GameFeatures.Common.MinionData.MinionDataModel;

public class MinionOpenBoxHighlight : ItemOpenBoxHighLightT<MinionDataModel>
{
    [SerializeField]
    private TextMeshProUGUI _textHeroName;

    [SerializeField]
    private TextMeshProUGUI _textSkinName;

    [SerializeField] private CanvasGroup canvasGroupMinion;

    [SerializeField] private TextMeshProUGUI _txtHeroRarity;

    [SerializeField] private TextMeshProUGUI _txtBattleCap;
    [SerializeField] private TextMeshProUGUI _txtBattleCapExplain;

    [SerializeField] private Button _btnConfirm;
    [SerializeField] private MinionUIInstantiator _minionUIInstantiator;
    [SerializeField] private SkinConfig _skinConfig;
    [SerializeField] private ToastPopupAnimation _toastExplainBattleCap;
    [SerializeField]
    private Button btnToggleToastExplainGTHC;

    [SerializeField]
    private List<HeroRarityGraphicColorSelector> listHeroRarityGraphic;
    [SerializeField]
    private AnimationSequencerController _animationUI;
    [SerializeField] private Animator _animationHero;
    private Action _onDoneShowItemCallback;

    /// <summary>
    /// {0} receives the number of remaining battles computed in SetUpUI.
    /// </summary>
    private const string TXT_FORMAT_BATTLE_CAP_EXPLAIN = "<color=#FF6600>gTHC battle :</color> Remaining battles eligible for earning gTHC : <color=#0E51DB>{0}</color>";
    
    void Awake()
    {
        // Listeners are added once per instance, so repeated setups do not stack handlers.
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

    protected override async void SetUpUI(MinionDataModel data, Action onDoneSetUp)
    {
        // Resetting the bool here makes the later true in ShowItem a fresh change for the
        // animator.
        _animationHero.SetBool(AnimConstants.I_SHOW_UP_HERO_OPEN_BOX, false);
        _toastExplainBattleCap.ForceHideImediately();
        
        CanvasGroupUtils.Disable(canvasGroupMinion);
        // Reads _currentData, which the base set to the same value as data before calling this
        // method.
        var skinInfo = _skinConfig.GetSkinInfo(_currentData.SkinId);
        _textHeroName.text = skinInfo.HeroName;
        _textSkinName.text = skinInfo.SkinName;
        
        MinionUtils.GetStrHeroRarity(skinInfo, rarityStr =>
        {
            _txtHeroRarity.text = rarityStr;
        });

        // With CurrencBattleCap 3 and MaxBattleCap 10 this shows "3/10", and the explanation gets
        // 10 - 3 = 7.
        _txtBattleCap.text = $"{_currentData.CurrencBattleCap}/{_currentData.MaxBattleCap}";

        _txtBattleCapExplain.text = string.Format(TXT_FORMAT_BATTLE_CAP_EXPLAIN, _currentData.MaxBattleCap - _currentData.CurrencBattleCap);
        
        // onDoneSetUp waits on this, so the caller is told the view is ready only after the model
        // is shown.
        await _minionUIInstantiator.ShowMinion(_currentData.SkinId);
        
        foreach (var graphic in listHeroRarityGraphic)
        {
            graphic.ApplyRarity(skinInfo.HeroRarity);
        }
        onDoneSetUp?.Invoke();
    }

    public override void ShowItem(Action onDoneHighlight)
    {
        base.ShowItem(onDoneHighlight);
        CanvasGroupUtils.Enable(canvasGroupMinion);
        _animationUI.Play();
        _animationHero.SetBool(AnimConstants.I_SHOW_UP_HERO_OPEN_BOX, true);

        // Kept until OnClickConfirmItem runs; nothing in this class invokes it on a timer.
        _onDoneShowItemCallback = onDoneHighlight;
    }

    private void OnClickConfirmItem()
    {
        CanvasGroupUtils.Disable(canvasGroupMinion);
        _toastExplainBattleCap.ForceHideImediately();
        _onDoneShowItemCallback?.Invoke();
    }
}
