/*
 * Shows and hides a toast by tweening its CanvasGroup alpha and its scale together in one DOTween
 * sequence. Any running sequence is killed first, so only one runs at a time. isShow records the
 * last requested state for toggling, while IsShowing reads the actual alpha. The group becomes
 * interactive only when a show fade finishes, and it is disabled only when a hide fade finishes.
 */
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class ToastPopupAnimation : MonoBehaviour
{
    [SerializeField] Ease _easeShow = Ease.OutBack;
    [SerializeField] Ease _easeHide = Ease.OutBack;
    [SerializeField] float _animDuration = 0.2f;
    [SerializeField] CanvasGroup _canvasGroup;

    /// <summary>
    /// This is true only at exactly alpha 1, which holds after a show completes or from the start
    /// of a hide.
    /// </summary>
    public bool IsShowing => _canvasGroup.alpha == 1;

    private Sequence _currentAnimationSequence;
    private bool isShow;

    public void ShowToast()
    {
        isShow = true;

        if(_currentAnimationSequence != null)
        {
            _currentAnimationSequence.Kill();
        }

        _currentAnimationSequence = DOTween.Sequence();

        // Resets the toast to hidden so each show starts from alpha 0 and scale 0, even if it
        // interrupts a hide.
        _canvasGroup.Disable();

        _currentAnimationSequence
        .Append(_canvasGroup.DOFade(1, _animDuration).OnComplete(EnableCanvas))
        ;
        
        this.transform.localScale = Vector3.zero;

        _currentAnimationSequence
        .Join(this.transform.DOScale(Vector3.one, _animDuration).SetEase(_easeShow));
    }
    
    public void HideToast()
    {
        isShow = false;

        if(_currentAnimationSequence != null)
        {
            _currentAnimationSequence.Kill();
        }

        _currentAnimationSequence = DOTween.Sequence();
        
        _canvasGroup.Enable();

        _currentAnimationSequence
        .Append(_canvasGroup.DOFade(0, _animDuration).OnComplete(DisableCanvas));

        this.transform.localScale = Vector3.one;

        _currentAnimationSequence
        .Join(this.transform.DOScale(Vector3.zero, _animDuration).SetEase(_easeHide));
    }

    public void OnClickToggle()
    {
        if(isShow)
        {
            HideToast();
        }
        else
        {
            ShowToast();
        }
    }
    
    /// <summary>
    /// Force Hide all animation, used when open/close Popup
    /// </summary>
    public void ForceHideImediately()
    {
        // Unlike HideToast, this skips the tween and leaves isShow unchanged, so the next toggle
        // follows the previous request.
        if(_currentAnimationSequence != null)
        {
            _currentAnimationSequence.Kill();
        }
        _canvasGroup.Disable();
        this.transform.localScale = Vector3.zero;
    }

    void EnableCanvas()
    {
        _canvasGroup.Enable();
    }

    void DisableCanvas()
    {
        _canvasGroup.Disable();
    }

    void Reset()
    {
        _canvasGroup = GetComponent<CanvasGroup>();
    }
}
