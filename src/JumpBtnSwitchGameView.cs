/*
 * Shows the jump button in the walk and matchmaking lobby states and hides it in the UI view,
 * reacting to HomeViewEvent only while this component is enabled.
 */
using UnityEngine;

public class JumpBtnSwitchGameView : MonoBehaviour
{
    [SerializeField]
    private GameObject jumpBtn;

    [SerializeField]
    private HomeViewEvent homeViewEvent;

    private void OnSwitchToUIView()
    {
        if(jumpBtn)
        {
            jumpBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Pairs with the registration in OnEnable, so a disabled object is not called by the event.
    /// </summary>
    private void OnDisable()
    {
        homeViewEvent.UnRegisterEvent(OnChangeHomeView);
    }

    private void OnEnable()
    {
        homeViewEvent.RegisterEvent(OnChangeHomeView);
    }

    private void OnSwitchToGameView()
    {
        if (jumpBtn)
        {
            jumpBtn.SetActive(true);
        }
    }

    public void OnChangeHomeView(LobbyState state)
    {
        // Any other LobbyState leaves the button as it is.
        switch (state)
        {
            case LobbyState.UI_VIEW:
                OnSwitchToUIView();
                break;
            case LobbyState.WALK_VIEW:
                OnSwitchToGameView();
                break;
            case LobbyState.FINDING_MATCH:
                OnSwitchToGameView();
                break;
        }
    }
}
