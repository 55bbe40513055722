/*
 * A modal dialog whose setters chain on one instance to set the title, the content, the button
 * labels, the click actions and the button sprites. Each button setter turns one canvas group on
 * and the other off, so the last setter called decides whether one button or two buttons show. An
 * action button runs its stored action and then pops the "Dialog_Container" modal container, just
 * as the close button does. The close callback runs once the pop exit finishes.
 */
using System;
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;

public class DialogPopup : Modal
{
    #region Definition
    /// <summary>
    /// Keys into _customDicSprs to pick a button's sprite.
    /// </summary>
    [System.Serializable] public enum DialogButtonType { Green, Red, Yellow }
    #endregion

    #region Constant
    private const string YES_STR = "Yes";
    private const string NO_STR = "No";
    private const string OK_STR = "Ok";
    #endregion

    #region Serialized fields
    [Header("Main Button")] [Space(16f)]
    [SerializeField] private CanvasGroup _canvasGroupTwoButton;
    [SerializeField] private Button _btnLeft;
    [SerializeField] private Button _btnRight;
    [SerializeField] private TextMeshProUGUI _txtBtnLeft;
    [SerializeField] private TextMeshProUGUI _txtBtnRight;
    [SerializeField] private int LeftJustifiedLength = 136;
    [Space(8f)]
    [SerializeField] private CanvasGroup _canvasGroupOneButton;
    [SerializeField] private Button _btnMiddle;
    [SerializeField] private TextMeshProUGUI _txtBtnMiddle;
    [Space(8f)]
    [SerializeField] private Button _btnClose;

    [Header("Button Sprs")]
    [Space(16f)]
    [SerializeField] private CustomListToDictionary<DialogButtonType, Sprite> _customDicSprs;

    [Header("Dialog Content")]
    [Space(16f)]
    [SerializeField] private TextMeshProUGUI _txtTitle;
    [SerializeField] private TextMeshProUGUI _txtContent;
    #endregion

    #region Fields
    /// <summary>
    /// These are set by SetButtonEvent and kept until they are replaced; when one is null, a click
    /// only closes the dialog.
    /// </summary>
    private Action actionOnClickLeft;
    private Action actionOnClickRight;
    private Action actionOnClickMiddle;
    /// <summary>
    /// Stored by SetClosePopupEvent and run from DidPopExit, so it fires after the close button and
    /// after every action button alike.
    /// </summary>
    private Action actionOnClose;
    #endregion

    #region Initialized

    protected override void Awake()
    {
        // Listeners are added only here; the setters swap the stored actions, so no listener is
        // ever added twice.
        _btnClose.onClick.AddListener(OnClose);
        _btnLeft.onClick.AddListener(OnClickButtonLeft);
        _btnRight.onClick.AddListener(OnClickButtonRight);
        _btnMiddle.onClick.AddListener(OnClickButtonMiddle);
    }

    public override void DidPopExit()
    {
        base.DidPopExit();
        // Invoked after base.DidPopExit, once the pop exit has run.
        actionOnClose?.Invoke();
    }

    #endregion

    #region ClickEvent
    private void OnClose()
    {
        ModalContainer.Find("Dialog_Container").Pop(true);
    }

    private void OnClickButtonLeft()
    {
        // The action runs before the pop starts, while the dialog is still shown; actionOnClose
        // runs later, from DidPopExit.
        actionOnClickLeft?.Invoke();
        OnClose();
    }

    private void OnClickButtonRight()
    {
        actionOnClickRight?.Invoke();
        OnClose();
    }

    private void OnClickButtonMiddle()
    {
        actionOnClickMiddle?.Invoke();
        OnClose();
    }
    #endregion

    #region Setup
    public DialogPopup DisableCloseButton()
    {
        // Disables the Button component itself, so clicks no longer reach OnClose, while the
        // button stays visible.
        _btnClose.enabled = false;
        return this;
    }

    // Dev Note: when change dialog content,
    // alignment of content will change based on line count.
    private async void SetAlignment()
    {
        // Waits for the end of the frame so TextMeshPro has laid out the new text and lineCount
        // matches it; with five lines the content is justified, and with three it stays centered.
        await UniTask.WaitForEndOfFrame(this);
        if (_txtContent.textInfo.lineCount > 3)
        {
            _txtContent.alignment = TextAlignmentOptions.MidlineJustified;
        }
        else
        {
            _txtContent.alignment = TextAlignmentOptions.Center;
        }
    }

    public DialogPopup SetTitle(string strTitle)
    {
        _txtTitle.text = strTitle;
        return this;
    }

    public DialogPopup SetContent(string strContent)
    {
        _txtContent.text = strContent;
        SetAlignment();
        return this;
    }

    public DialogPopup SetButtonTxt(string strMiddleButton)
    {
        CanvasGroupUtils.Disable(_canvasGroupTwoButton);
        CanvasGroupUtils.Enable(_canvasGroupOneButton);
        _txtBtnMiddle.text = strMiddleButton;
        return this;
    }

    public DialogPopup SetButtonTxt(string strLeftButton, string strRightButton)
    {
        CanvasGroupUtils.Enable(_canvasGroupTwoButton);
        CanvasGroupUtils.Disable(_canvasGroupOneButton);
        _txtBtnLeft.text = strLeftButton;
        _txtBtnRight.text = strRightButton;
        return this;
    }

    public DialogPopup SetButtonEvent(Action middleAction)
    {
        CanvasGroupUtils.Disable(_canvasGroupTwoButton);
        CanvasGroupUtils.Enable(_canvasGroupOneButton);
        // Only the middle action is replaced; the left and right actions keep their earlier
        // values.
        actionOnClickMiddle = middleAction;
        return this;
    }

    public DialogPopup SetButtonEvent(Action leftAction, Action rightAction)
    {
        CanvasGroupUtils.Enable(_canvasGroupTwoButton);
        CanvasGroupUtils.Disable(_canvasGroupOneButton);
        actionOnClickLeft = leftAction;
        actionOnClickRight = rightAction;
        return this;
    }

    public DialogPopup SetButtonType(DialogButtonType middleButtonType)
    {
        CanvasGroupUtils.Disable(_canvasGroupTwoButton);
        CanvasGroupUtils.Enable(_canvasGroupOneButton);
        // A type with no sprite entry leaves the button's current sprite unchanged.
        if (_customDicSprs.TryGetValue(middleButtonType, out var buttonSpr))
        {
            _btnMiddle.image.sprite = buttonSpr;
        }
        return this;
    }

    /// <summary>
    /// Unlike the Action overload of the same name, this one sets the left and right sprites, not
    /// click actions.
    /// </summary>
    public DialogPopup SetButtonEvent(DialogButtonType leftButtonType, DialogButtonType rightButtonType)
    {
        CanvasGroupUtils.Enable(_canvasGroupTwoButton);
        CanvasGroupUtils.Disable(_canvasGroupOneButton);

        {
            // Set left button type.
            Sprite buttonSpr = null;
            if (_customDicSprs.TryGetValue(leftButtonType, out buttonSpr))
            {
                _btnLeft.image.sprite = buttonSpr;
            }

        }

        {
            // Set right button type.
            Sprite buttonSpr = null;
            if (_customDicSprs.TryGetValue(rightButtonType, out buttonSpr))
            {
                _btnRight.image.sprite = buttonSpr;
            }

        }
        return this;
    }

    public DialogPopup SetClosePopupEvent(Action onCloseCallback)
    {
        actionOnClose = onCloseCallback;
        return this;
    }
    #endregion

}
