/*
 * A modal whose main confirm button stays disabled until the agreement toggle is on. Awake wires
 * the toggle and both confirm buttons, then starts unchecked and greyed out. Confirming saves to
 * the local data asset that the notice was shown, pops the container named "Modal_Container", and
 * sets IsAgreeTerm to true so code awaiting it can continue.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Modal;

public class BetaTestNoticePopup : Modal
{
    [SerializeField] private RarelyUsedDataAsset _rarelyUsedDataAsset;
    /// <summary>
    /// Starts false and becomes true only in OnClickConfirm, after the save and the pop request.
    /// </summary>
    public AsyncReactiveProperty<bool> IsAgreeTerm { get; } = new(false);


    [Space(8)]
    [SerializeField] private Toggle _toggleAgreeTerm;
    [SerializeField] private CanvasGroup _canvasGroupCheckMark;
    [SerializeField] private Button _btnConfirm;
    [SerializeField] private Material _disableMat;

    /// <summary>
    /// Runs the same confirm handler as _btnConfirm, but the toggle never enables or disables it.
    /// </summary>
    [SerializeField] private Button _btnConfirmTestLab;
    

    void Start()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        _toggleAgreeTerm.onValueChanged.AddListener(OnToggleValueChanged);
        _btnConfirm.onClick.AddListener(OnClickConfirm);
        _btnConfirmTestLab.onClick.AddListener(OnClickConfirm);
        
        _toggleAgreeTerm.isOn = false;
        SetActiveButtonConfirm(false);
    }

    private void OnToggleValueChanged(bool value)
    {
        SetActiveButtonConfirm(value);
        if (value)
        {
            _btnConfirm.interactable = true;
            _btnConfirm.image.material = null;
            _canvasGroupCheckMark.alpha = 1;
        }
        else
        {
            _btnConfirm.interactable = false;
            _btnConfirm.image.material = _disableMat;
            _canvasGroupCheckMark.alpha = 0;
        }
    }

    private void OnClickConfirm()
    {
        _rarelyUsedDataAsset.SetIsShownBetaNoticePU(true);
        var modal = ModalContainer.Find("Modal_Container");
        modal.Pop(true);
        IsAgreeTerm.Value = true;
    }

    /// <summary>
    /// Disabled means not interactable, _disableMat on the button image and a hidden check mark;
    /// enabled clears the material so the image's default is used.
    /// </summary>
    private void SetActiveButtonConfirm(bool isActive)
    {
        _btnConfirm.interactable = isActive;
        _btnConfirm.image.material = isActive ? null : _disableMat;
        _canvasGroupCheckMark.alpha = isActive ? 1 : 0;
    }
}
