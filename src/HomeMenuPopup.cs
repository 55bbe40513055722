/*
 * Home menu modal whose close, leaderboard and setting buttons are wired in Awake. Each navigation
 * button first pops the top modal from "Modal_Container", closing this popup. It then pushes the
 * chosen screen prefab onto "Main_Container".
 */
using ProjectRad;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Core.Shared;

public class HomeMenuPopup : Modal
{
    [Header("Button")]
    [Space(16)]
    [SerializeField] private Button _btnClosePopup;
    [SerializeField] private Button _btnLeaderboard;
    [SerializeField] private Button _btnSetting;

    protected override void Awake()
    {
        _btnClosePopup.onClick.AddListener(OnClose);
        _btnLeaderboard.onClick.AddListener(OnLeaderboardClick);
        _btnSetting.onClick.AddListener(OnSettingClick);
    }

    private void OnLeaderboardClick()
    {
        OnClose();
        var container = ScreenContainer.Find("Main_Container");
        var option = new WindowOption("LeaderboardScreenPrefab", true);
        container.Push(option);
    }

    private void OnSettingClick()
    {
        OnClose();
        var container = ScreenContainer.Find("Main_Container");
        var option = new WindowOption("SettingScreenPrefab", true);
        container.Push(option);
    }

    private void OnClose()
    {
        // Pops whatever modal is on top of the container, which is this popup when it was the last
        // one pushed.
        ModalContainer container = ModalContainer.Find("Modal_Container");
        container.Pop(playAnimation: true);
    }
}
