/*
 * Settings screen for the screen navigator. Initialize wires the close button and shows the HTTP
 * client version string, and closing pops the top screen of the container named "Main_Container".
 */
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Screen;
using Quarito.Internal;

public class SettingScreen : UnityScreenNavigator.Runtime.Core.Screen.Screen
{
    [SerializeField] private Button _closeButton;
    [SerializeField] private TextMeshProUGUI _txtVersion;

    public override UniTask Initialize()
    {
        this._closeButton.onClick.AddListener(OnClose);

        this._txtVersion.text = QuaritoUnityHttp.VersionStr;
        
        return base.Initialize();
    }

    private void OnClose()
    {
        // Pop(true) removes this screen from that container with its transition animation.
        ScreenContainer container = ScreenContainer.Find("Main_Container");
        container.Pop(true);
    }
    
}
