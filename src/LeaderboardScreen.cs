/*
 * Leaderboard screen whose close button pops the top screen from "Main_Container", the container
 * HomeMenuPopup pushes it onto.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Screen;

public class LeaderboardScreen : UnityScreenNavigator.Runtime.Core.Screen.Screen
{
    [SerializeField] private Button _closeButton;

    protected override void Awake()
    {
        _closeButton.onClick.AddListener(OnClose);
        base.Awake();
    }

    private void OnClose()
    {
        ScreenContainer container = ScreenContainer.Find("Main_Container");
        container.Pop(playAnimation: true);
    }
}
