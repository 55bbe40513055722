/*
 * Builds the account part of the settings panel. Start wires the social-link buttons, the info
 * buttons and the log-in/log-out buttons. It then picks one of two views, linked account or guest,
 * by whether the player data asset holds an email. Log-out resets the stored access token and
 * raises an optional event. Log-in only opens the register panel, and the info buttons show a text
 * popup through the UI utilities.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Shared;
using QuaritoService.UI;

public class AccountSettingPanelManager : MonoBehaviour
{
    [Header("Data")] [Space(16.0f)] [SerializeField]
    private PlayerDataAsset _mainPlayerDataAsset;

    [SerializeField] private AccessTokenDataAsset _accessTokenDataAsset;

    [Header("Obj Quarito Id")] [Space(16.0f)] [SerializeField]
    private GameObject _objConnectedQuaritoId;

    [SerializeField] private Button _btnLogOutQuaritoId;
    [SerializeField] private TextMeshProUGUI _txtEmail;

    [Space(8.0f)] [SerializeField] private GameObject _objGuestAccount;
    [SerializeField] private Button _btnLogInQuaritoId;
    [SerializeField] private Button _btnLogOutGuestQuaritoId;
    [SerializeField] private PURegisterAccountSetting _puRegister;

    [Space(8.0f)] [SerializeField] private GameEventVoidSO _logOutEventSO;
    

    [Space(8.0f)] [SerializeField] private Button[] _btnsQuaritoIdInfo;

    [Header("Obj Community Id")] [Space(16.0f)] [SerializeField]
    private Button _btnFB;

    [SerializeField] private Button _btnTwitter;
    [SerializeField] private Button _btnDiscord;
    [SerializeField] private Button _btnYoutube;
    [SerializeField] private Button _btnThetanArena;


    private void Start()
    {
        _btnFB.onClick.AddListener(OnClickFB);
        _btnTwitter.onClick.AddListener(OnClickTwitter);
        _btnDiscord.onClick.AddListener(OnClickDiscord);
        _btnYoutube.onClick.AddListener(OnClickYoutube);
        _btnThetanArena.onClick.AddListener(OnClickThetanArena);

        // Every entry in the array gets the same handler, so adding another info button in the
        // inspector needs no code change; an empty array adds nothing.
        foreach (var btn in _btnsQuaritoIdInfo)
        {
            btn.onClick.AddListener(ShowQuaritoIdInfo);
        }

        // The linked-account view and the guest view each have their own log-out button, but both
        // lead to the same Logout handler.
        _btnLogOutQuaritoId.onClick.AddListener(Logout);
        _btnLogOutGuestQuaritoId.onClick.AddListener(Logout);

        _btnLogInQuaritoId.onClick.AddListener(Login);
        
        
        // The view is chosen only once, in Start: an empty or null email shows the guest view, and
        // nothing in this class switches views if the email changes later.
        if (string.IsNullOrEmpty(_mainPlayerDataAsset.Email))
        {
            this._objConnectedQuaritoId.SetActive(false);
            this._objGuestAccount.SetActive(true);
            return;
        }

        this._objConnectedQuaritoId.SetActive(true);
        this._objGuestAccount.SetActive(false);
        this._txtEmail.text = _mainPlayerDataAsset.Email;
    }

    private const string URL_FB              = "https://www.facebook.com/examplegameofficial";
    private const string URL_TWITTER         = "https://twitter.com/ExampleGame";
    private const string URL_DISCORD         = "https://discord.com/invite/example";
    private const string URL_YOUTUBE         = "https://www.youtube.com/channel/example";
    private const string URL_THETAN_ARENA    = "https://www.studio.example/";

    private void OnClickFB()
    {
        Application.OpenURL(URL_FB);
    }

    private void OnClickTwitter()
    {
        Application.OpenURL(URL_TWITTER);
    }

    private void OnClickDiscord()
    {
        Application.OpenURL(URL_DISCORD);
    }

    private void OnClickYoutube()
    {
        Application.OpenURL(URL_YOUTUBE);
    }

    private void OnClickThetanArena()
    {
        Application.OpenURL(URL_THETAN_ARENA);
    }

    /// <summary>
    /// Replaces the stored token with a default-constructed response model instead of null, then
    /// raises the log-out event if one is assigned.
    /// </summary>
    private void Logout()
    {
        _accessTokenDataAsset.SetAccessToken(DataCreatorUtils.CreateDefaultInstance<Quarito.ThetaAuthAPI.TokenResponseModel>());
        _logOutEventSO?.Raise();
    }

    /// <summary>
    /// Only activates the register panel; linking the account and any follow-up sync happen inside
    /// that panel.
    /// </summary>
    private void Login()
    {
        this._puRegister.gameObject.SetActive(true);
    }

    /// <summary>
    /// async void, so the caller does not wait for the popup. The window returned by
    /// ShowPopupDialog is awaited until it is created, then cast with as, so a window of another
    /// type gives null here.
    /// </summary>
    private async void ShowQuaritoIdInfo()
    {
        WindowOption subCanvasWindow = await UIUtils.ShowPopupDialog();
        DialogPopup popupDialogWBtns = (await subCanvasWindow.WindowCreated.WaitAsync(CancellationToken.None)) as DialogPopup;
        popupDialogWBtns
            .SetTitle("Quarito ID")
            .SetContent("Quarito ID is created using your email. Login with Quarito ID to play Thetan Rivals on multiple devices and keep your progress safe. Also, you can use Quarito ID to access all other important features on the game's website.")
            .SetButtonTxt("OK");
    }
}
