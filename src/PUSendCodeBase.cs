using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the email panels that work with a code mailed to the player: the email and code
/// fields, the send-code button with its wait before a resend, the main action button with its
/// processing state, and the error line.
/// </summary>
public abstract class PUSendCodeBase : MonoBehaviour
{
    private const string INVALID_EMAIL = "Email is invalid";
    private const string SEND_CODE_FAILED = "An error has occurred, please try again later.";
    private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

    [Header("Input")] [Space(16.0f)]
    [SerializeField] protected TMP_InputField ifEmail;
    [SerializeField] protected TMP_InputField ifCode;

    [Header("Send code")] [Space(16.0f)]
    [SerializeField] private Button btnSendCode;
    [SerializeField] private TextMeshProUGUI txtSendCodeCountdown;
    [SerializeField] private float sendCodeCooldown = 60f;

    [Header("Main action")] [Space(16.0f)]
    [SerializeField] private Button btnMainAction;
    [SerializeField] private TextMeshProUGUI txtMainAction;
    [SerializeField] private GameObject objProcessing;
    [SerializeField] private string createAccountActionText = "Link account";
    [SerializeField] private string loginActionText = "Log in";

    [Space(8.0f)]
    [SerializeField] private TextMeshProUGUI txtError;
    [SerializeField] private Button btnClose;

    private bool isProcessing;
    private bool isSendingCode;
    private float sendCodeAvailableAt;

    /// <summary>
    /// True when the main action makes a new account for the email, false when it signs in to one.
    /// </summary>
    protected abstract bool IsCreateNewAccount();

    protected virtual void Awake()
    {
        btnSendCode.onClick.AddListener(OnClickSendCode);
        btnMainAction.onClick.AddListener(OnClickMainAction);
        if (btnClose)
        {
            btnClose.onClick.AddListener(Close);
        }
    }

    /// <summary>
    /// Each opening starts with no error, an empty code and the main action ready; a running wait
    /// before a resend goes on.
    /// </summary>
    protected virtual void OnEnable()
    {
        OnSetTextError(string.Empty);
        ifCode.text = string.Empty;
        if (txtMainAction)
        {
            txtMainAction.text = IsCreateNewAccount() ? createAccountActionText : loginActionText;
        }

        SetActiveBtnProcess(false);
    }

    /// <summary>
    /// Keeps the resend countdown and the buttons in step with the wait and the fields.
    /// </summary>
    protected virtual void Update()
    {
        RefreshButtons();
    }

    /// <summary>
    /// Clears the last error and marks the action as running; the subclass sends the request and
    /// ends the processing state when it is answered.
    /// </summary>
    protected virtual void OnClickMainAction()
    {
        OnSetTextError(string.Empty);
        SetActiveBtnProcess(true);
    }

    /// <summary>
    /// While processing, the fields and buttons take no input and the processing mark shows.
    /// </summary>
    protected void SetActiveBtnProcess(bool active)
    {
        isProcessing = active;
        if (objProcessing)
        {
            objProcessing.SetActive(active);
        }

        ifEmail.interactable = !active;
        ifCode.interactable = !active;
        RefreshButtons();
    }

    /// <summary>
    /// Shows the message on the error line; an empty message hides the line.
    /// </summary>
    protected void OnSetTextError(string message)
    {
        if (!txtError)
        {
            return;
        }

        txtError.text = message ?? string.Empty;
        txtError.gameObject.SetActive(!string.IsNullOrEmpty(message));
    }

    /// <summary>
    /// Mails a code to the email in the field; once it is sent, a new code can be asked for only
    /// after the cooldown.
    /// </summary>
    private void OnClickSendCode()
    {
        string email = ifEmail.text.Trim();
        if (!IsEmailValid(email))
        {
            OnSetTextError(INVALID_EMAIL);
            return;
        }

        OnSetTextError(string.Empty);
        isSendingCode = true;
        RefreshButtons();
        Quarito.ThetaAuthAPI.ThetaAuthAPI.SendCode(email,
            result =>
            {
                if (this == null)
                    return;
                isSendingCode = false;
                sendCodeAvailableAt = Time.unscaledTime + sendCodeCooldown;
                RefreshButtons();
            },
            error =>
            {
                if (this == null)
                    return;
                isSendingCode = false;
                OnSetTextError(GetErrorText(error));
                RefreshButtons();
            });
    }

    private void Close()
    {
        gameObject.SetActive(false);
    }

    private void RefreshButtons()
    {
        float waitLeft = sendCodeAvailableAt - Time.unscaledTime;
        if (txtSendCodeCountdown)
        {
            txtSendCodeCountdown.text = waitLeft > 0 ? Mathf.CeilToInt(waitLeft) + "s" : string.Empty;
        }

        btnSendCode.interactable = !isProcessing && !isSendingCode && waitLeft <= 0;
        btnMainAction.interactable = !isProcessing && IsEmailValid(ifEmail.text.Trim()) && IsCodeValid(ifCode.text);
    }

    private static bool IsEmailValid(string email)
    {
        return !string.IsNullOrEmpty(email) && EmailPattern.IsMatch(email);
    }

    /// <summary>
    /// Digits only, and short enough to read as an int.
    /// </summary>
    private static bool IsCodeValid(string code)
    {
        if (string.IsNullOrEmpty(code) || code.Length > 9)
            return false;
        foreach (char c in code)
        {
            if (c < '0' || c > '9')
                return false;
        }

        return true;
    }

    /// <summary>
    /// The player-facing text of a server error; codes with no text of their own show the
    /// server's message, else a generic one.
    /// </summary>
    private static string GetErrorText(QuaritoResponseError error)
    {
        string text = ErrorCodeHandler.GetErrorLocalizedString(error.Code);
        if (!string.IsNullOrEmpty(text))
            return text;
        return string.IsNullOrEmpty(error.Message) ? SEND_CODE_FAILED : error.Message;
    }
}
