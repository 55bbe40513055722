/*
 * Runs the final reward screen. Awake marks the local player online, restores the system screen
 * sleep timeout, sends the battle-end event for real matches and records battle end as the lobby
 * source. Start waits up to seven seconds for the battle-end data. An error reply shows a dialog
 * and returns home, and a timeout also returns home. Otherwise it shows the player's minion, fills
 * the trophy text and bar, applies the reward and plays the reward sequence.
 */
using System;
using System.Threading;
using BrunoMikoski.AnimationSequencer;
using Cysharp.Threading.Tasks;
using UnityScreenNavigator.Runtime.Core.Shared;
using UnityScreenNavigator.Runtime.Foundation;
using UnityEngine;
using UnityEngine.UI;

public class BattleEndReward : MonoBehaviour
{
    /// <summary>
    /// Static, so one timeout controller is shared by every instance of this screen.
    /// </summary>
    private static TimeoutController timeOutController = new TimeoutController();
    [Header("Data")] [SerializeField] private RoundOverData roundData;
    [SerializeField] private PlayerDataAsset mainPlayerDataAsset;
    [SerializeField] private MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] private AnimationSequencerController rewardSequencer;
    [SerializeField] private BattleEndDataSO battleEndData;
    [SerializeField] private TrophyBarProgress _trophyBarProcess;
    [SerializeField] private Text _txtTrophyReward;
    [SerializeField] private UserRankingRewardDataAsset _userRankingRewardDataAsset;
    [SerializeField] private LobbyDataAsset _lobbyDataAsset;
    [SerializeField] private AdminDataAsset _adminDataAsset;
    [SerializeField] private BoolComp _returnHomeFromBattleEnd;
    [SerializeField] private CanvasGroup _canvasMinion;

    [Header("UI")] [SerializeField] private MinionUIInstantiator minion3DView;

    private void Awake()
    {
        PlayerDataAsset.ChangeMainPlayerStatus(PlayerStatus.Online);
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        if (MonoSingleton<BattleEndService>.IsAlive && matchFoundDataAsset.IsRealMatch)
        {
            MonoSingleton<BattleEndService>.Instance.SendEventBattleEnd();
        }
        
        //update LobbySourceIn when in BattleEnd
        _lobbyDataAsset.LobbySourceIn = LobbyDataModel.LobbySourceInType.BattleEnd;
    }

    async void Start()
    {
        try
        {
            // If the data is not loaded within 7 seconds, the timeout cancels the wait, which
            // throws the OperationCanceledException caught below.
            await UniTask.WaitUntil(() => battleEndData.IsDoneLoadData(), PlayerLoopTiming.Update,
                timeOutController.Timeout(TimeSpan.FromSeconds(7)));

            var reward = battleEndData.BattleEndReward;
            if (reward.isError)
            {
                HandleErrorReward(reward.errorCode);
                BackToMenu();
                return;
            }

            // SetUpUIReward runs before ApplyRewardToPlayer, so the trophy bar reads CurUserTrophy
            // before ChangeTrophy is called.
            await SetUpUIMinion();
            SetUpUIReward(reward);
            ApplyRewardToPlayer(reward);
            rewardSequencer.Play();
        }
        catch (OperationCanceledException)
        {
            CommonLog.LogError("BattleEndReward Error: Timeout when wait for reward");
            BackToMenu();
        }
    }

    async UniTask SetUpUIMinion()
    {
        // With no room entry for the local user, no minion is shown and the minion canvas is left
        // as it is.
        var roomPlayerData = matchFoundDataAsset.GetRoomPlayerDataByUserId(mainPlayerDataAsset.UserId);
        if (roomPlayerData != null)
        {
            await minion3DView.ShowMinion(roomPlayerData.playerData.skin);
            _canvasMinion.Enable();
        }
    }

    private void SetUpUIReward(BattleEndRewardModel battleEndReward)
    {
        // Positive rewards get a plus sign: 5 shows +5, while 0 shows 0 and -3 shows -3.
        if (battleEndReward.trophy > 0)
        {
            _txtTrophyReward.text = "+" + battleEndReward.trophy;
        }
        else
        {
            _txtTrophyReward.text = battleEndReward.trophy.ToString();
        }

        _trophyBarProcess.SetData(_userRankingRewardDataAsset.CurUserTrophy, battleEndData.BattleEndReward.trophy);
    }

    private void ApplyRewardToPlayer(BattleEndRewardModel battleEndReward)
    {
        _adminDataAsset.OnApplyBattleEndReward();
        _userRankingRewardDataAsset.ChangeTrophy(battleEndReward.trophy);
        mainPlayerDataAsset.ProcessBattleReward(battleEndReward);
    }

    private async void HandleErrorReward(WSErrorCode errorCode)
    {
        CommonLog.LogError("HandleErrorReward " + errorCode);
        var task = await UIUtils.ShowPopupDialog(200);
        var dialog = await task.WindowCreated.WaitAsync() as DialogPopup;
        dialog.SetTitle("Error").SetContent("An error has occured! Your reward will be added later.")
            .SetButtonTxt("Confirm");
    }

    /// <summary>
    /// Sets the return-home flag before starting the scene load from battle end to home.
    /// </summary>
    public void BackToMenu()
    {
        _returnHomeFromBattleEnd.SetValue(true);
        MonoSingleton<LoadingScene>.Instance.LoadingBattleEndToHome();
    }
}
