/*
 * A confirmation popup for evolving a minion with a cosmetic. SetData fills the texts, loads the
 * icon through Addressables and stores the confirm callback; ShowPopup scales the content up from
 * zero, and confirming runs the callback before closing. A single tracked tween lets show and
 * close interrupt each other. The icon handle is released when a new icon loads or when the close
 * animation ends.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PopupConfirmEvolveMinion : MonoBehaviour
{
    [Header("Popup Base")]
    [SerializeField] private float popupAnimationDuration;
    [SerializeField]
    private Transform content;

    [SerializeField]
    private CanvasGroup popupCanvasGroup;
    
    [Header("UI")]
    [Space(12)]
    [SerializeField] private TextMeshProUGUI txtDesc;
    [SerializeField] private TextMeshProUGUI txtEvovleCost;
    [SerializeField] private TextMeshProUGUI txtCosmeticType;
    [SerializeField] private TextMeshProUGUI txtCosmeticName;
    [SerializeField] private Image imgCosmeticIcon;
    [SerializeField] private Button btnConfirm;

    [SerializeField]
    private CosmeticTypeImageApplier cosmeticTypeImgApplier;
    
    /// <summary>
    /// {0} is the next minion level, {1} the cosmetic type name, {2} the cosmetic name.
    /// </summary>
    private const string TEXT_DESC_FORMAT = "Please confirm to evolve your Thenion to <color=#D94410>Level {0}</color> with <color=#445BFF>{1}</color> - <color=#D94410>{2}</color>.";
    /// <summary>
    /// Null when no show or close animation is running.
    /// </summary>
    private Tweener _currentAnimationTween;
    private Action _onConfirmCallback;

    /// <summary>
    /// Kept so the previous icon load can be released before a new one or after closing.
    /// </summary>
    private UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationHandle<Sprite> iconLoadHandle;

    private void Awake()
    {
        btnConfirm.onClick.AddListener(OnClickConfirm);
    }

    public void SetData(CosmeticConfig cosmeticConfig, int evolvePrice, int nextMinionLevel, Action OnConfirm)
    {
        // The description is set only inside the callback, because it needs the type name.
        CosmeticUtils.GetCosmeticTypeName(cosmeticConfig.CosmeticType, (cosmeticTypeName) =>
        {
            txtCosmeticType.text = cosmeticTypeName;
            txtDesc.text = string.Format(TEXT_DESC_FORMAT, nextMinionLevel, cosmeticTypeName, cosmeticConfig.CosmeticName);
        });
        txtCosmeticName.text = cosmeticConfig.CosmeticName;
        txtEvovleCost.text = evolvePrice.ToString();
        // A default handle is not valid, so the first call skips the release.
        if (iconLoadHandle.IsValid())
        {
            UnityEngine.AddressableAssets.Addressables.Release(iconLoadHandle);
        }

        iconLoadHandle = UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<Sprite>(cosmeticConfig.unitySideConfig.SprIcon);
        // The sprite is applied only when the load completes.
        iconLoadHandle.Completed += handle => imgCosmeticIcon.sprite = handle.Result;
        cosmeticTypeImgApplier.SetUpCosmeticType(cosmeticConfig.CosmeticType);
        _onConfirmCallback = OnConfirm;
    }

    private void OnClickConfirm()
    {
        // The stored callback runs before the close animation starts and stays stored afterwards.
        _onConfirmCallback?.Invoke();
        ClosePopup();
    }

    public void ShowPopup()
    {
        if (_currentAnimationTween != null)
        {
            // Killing the running close tween stops its OnComplete from disabling the group after
            // the popup shows again.
            _currentAnimationTween.Kill();
        }

        content.localScale = Vector3.zero;
        CanvasGroupUtils.Enable(popupCanvasGroup);

        _currentAnimationTween = content.DOScale(Vector3.one, popupAnimationDuration)
            .OnComplete(() => { _currentAnimationTween = null; });
    }

    public void ClosePopup()
    {

        if (_currentAnimationTween != null)
        {
            _currentAnimationTween.Kill();
        }

        // The group is disabled and the icon released only when the shrink finishes; a ShowPopup
        // during the shrink kills it, so neither happens.
        _currentAnimationTween = content.DOScale(Vector3.zero, popupAnimationDuration).OnComplete(() =>
        {
            _currentAnimationTween = null;
            CanvasGroupUtils.Disable(popupCanvasGroup);
            if (iconLoadHandle.IsValid())
            {
                UnityEngine.AddressableAssets.Addressables.Release(iconLoadHandle);
            }
        });
    }
}
