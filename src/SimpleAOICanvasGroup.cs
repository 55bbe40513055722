/*
 * Fades a world-space canvas group in while the main camera is within a distance band and out
 * otherwise, and turns it to face the camera while it is shown. Show and Hide act only on
 * transitions, tweening alpha with DOTween unless the fade duration is zero. When the parent lobby
 * behaviour reports the player leaving, the canvas is hidden and this component is disabled, and
 * disabling also unsubscribes.
 */
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class SimpleAOICanvasGroup : MonoBehaviour
{
    [SerializeField] private float _maxDistance = 40;
    [SerializeField] private float _minDistance = 3;
    [SerializeField] private float _fadeDuration = 0.4f;
    [SerializeField] private float _canvasGroupMaxAlpha = 0.8f;
    
    
    [SerializeField] private CanvasGroup _canvasGroup;
    [SerializeField] private LobbyCharacterJoinLeaveBehaviour _joinLeaveBehaviour;

    private float _sqrMaxDistance;
    private float _sqrMinDistance;

    private Transform camTran;
    private Tweener _tween;

    /// <summary>
    /// Starts true, so the first out-of-range frame runs Hide, while an in-range first frame leaves
    /// the initial alpha untouched.
    /// </summary>
    private bool isShow = true;
    private void OnEnable()
    {
        ComponentFill();
        //subscribe player leave lobby event
        if (_joinLeaveBehaviour)
            _joinLeaveBehaviour.OnPlayerLeaveLobby += HideAnDisable;
        
        //set camera
        camTran = Camera.main.transform;
        
        // Squared bounds avoid a square root each frame: 40 and 3 give 1600 and 9, so a camera 20
        // units away (400) is in range.
        _sqrMaxDistance = _maxDistance * _maxDistance;
        _sqrMinDistance = _minDistance * _minDistance;
    }

    private void LateUpdate()
    {
        float sqrMagnitude = Vector3.SqrMagnitude(camTran.position - transform.position);
        if (sqrMagnitude > _sqrMaxDistance || sqrMagnitude < _sqrMinDistance)
            Hide();
        else Show();

        if (!isShow)
            return;

        // Points the canvas's forward away from the camera along its view direction and aligns its
        // up with the camera's up, so it faces the screen.
        transform?.LookAt(transform.position + camTran.rotation * Vector3.back,camTran.rotation * Vector3.up);
    }
    
    void Show()
    {
        if (isShow)
            return;
        
        isShow = true;

        if (!IsNeedFadeTransaction())
        {
            _canvasGroup.alpha = _canvasGroupMaxAlpha;
            return;
        }
        
        // Kill(true) completes the running fade before the new one starts, so the old fade does
        // not keep changing alpha alongside it.
        _tween?.Kill(true);
        _tween = _canvasGroup.DOFade(_canvasGroupMaxAlpha, _fadeDuration);
    }

    void Hide()
    {
        if (!isShow)
            return;
        
        isShow = false;
        if (!IsNeedFadeTransaction())
        {
            _canvasGroup.alpha = 0f;
            return;   
        }
        
        _tween?.Kill(true);
        _tween = _canvasGroup.DOFade(0, _fadeDuration);
    }

    void HideAnDisable()
    {
        Hide();
        enabled = false;
    }

    bool IsNeedFadeTransaction()
    {
        return _fadeDuration != 0;
    }
    
    private void OnDisable()
    {
        if(_joinLeaveBehaviour)
            _joinLeaveBehaviour.OnPlayerLeaveLobby -= HideAnDisable;
    }
    
    void OnValidate()
    {
        ComponentFill();
    }

    void ComponentFill()
    {
        if (!_canvasGroup)
            _canvasGroup = GetComponent<CanvasGroup>();

        if (!_joinLeaveBehaviour)
            _joinLeaveBehaviour = GetComponentInParent<LobbyCharacterJoinLeaveBehaviour>();
    }
}
