/*
 * Wires a close button so that it pops the screen container named "Main_Container" back to its
 * root. The listener is added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Screen;

public class PopToHome : MonoBehaviour
{
    [SerializeField] private Button btnClose;

    private void Awake()
    {
        if (btnClose)
        {
            btnClose.onClick.AddListener(ReturnToHomeScreen);
        }
    }

    /// <summary>
    /// Reset auto-fills the Button from this object; with none assigned, Awake adds no listener.
    /// </summary>
    private void Reset()
    {
        btnClose = GetComponent<Button>();
    }

    private void OnDestroy()
    {
        if (btnClose)
        {
            btnClose.onClick.RemoveListener(ReturnToHomeScreen);
        }
    }

    public void ReturnToHomeScreen()
    {
        ScreenContainer.Find("Main_Container").PopToRoot(true);
    }
}
