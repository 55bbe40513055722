/*
 * Controls a skin's fly-down entrance. The animator and all renderers, inactive ones included,
 * arrive through the skin control's loaded event. SetUpForPlayStartEffect waits for them and hides
 * the renderers. PlayFlyDownAnimation shows the renderers, starts the fly-down state part way in,
 * and clears the fly-down flag when the 3.5 second clip would end.
 */
using System;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class CharacterStartGameAnimation : MonoBehaviour
{
    [SerializeField] private IngameSkinControl _skinControl;
    Animator _animator;

    const float FLY_DOWN_ANIM_TIME = 3.5f;

    private Renderer[] allRenderer;

    void Awake()
    {
        if (!_skinControl)
            _skinControl = GetComponentInParent<IngameSkinControl>();

        _skinControl.onDoneInstatiateAnimator.AddListener(OnSkinLoaded);
    }

    internal async void SetUpForPlayStartEffect()
    {
        await UniTask.WaitUntil(() => _animator != null);
        if(allRenderer != null)
            foreach(Renderer r in allRenderer)
            {
                r.enabled = false;
            }
    }

    public void OnSkinLoaded(GameObject skin, Animator anim)
    {
        _animator = anim;
        allRenderer = skin.GetComponentsInChildren<Renderer>(true);
    }

    public async void PlayFlyDownAnimation(float animTimePassed)
    {
        SetBool(AnimConstants.I_FLY_CRAFT_DOWN, true);
        SetAnimPlayTime(AnimConstants.I_STATE_FLY_DOWN, animTimePassed);

        if (allRenderer != null)
            foreach (Renderer r in allRenderer)
            {
                r.enabled = true;
            }
        // Cleared so that a later SetUpForPlayStartEffect call hides nothing, unless a new skin
        // load fills the array again.
        allRenderer = null;

        if (this.transform == null)
            return;
        // Waits for the rest of the clip. For example, with 0.4 seconds already passed this is 3.1
        // seconds, or 3100 ms.
        await UniTask.Delay((int)((FLY_DOWN_ANIM_TIME - animTimePassed) * 1000));
        StopFlyDownAnimation();
    }

    private void StopFlyDownAnimation()
    {
        SetBool(AnimConstants.I_FLY_CRAFT_DOWN, false);
    }

    private void SetBool(int nameHash, bool value)
    {
        if (_animator == null)
            return;

        _animator.SetBool(nameHash, value);
    }

    private void SetAnimPlayTime(int stateHash, float animTimePassed)
    {
        if (!_animator)
            return;
        // Jumps layer 0 straight into the state at the given time in seconds, instead of blending
        // into it.
        _animator.PlayInFixedTime(stateHash, 0, animTimePassed);
    }

    void OnValidate()
    {
        if (!_skinControl)
        {
            _skinControl = GetComponent<IngameSkinControl>();
        }

        if (!_skinControl)
        {
            _skinControl = GetComponentInParent<IngameSkinControl>();
        }
    }
}
