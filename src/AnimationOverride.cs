/*
 * Wraps an Animator's controller in an AnimatorOverrideController so single clips can be swapped
 * at runtime. ReplaceAnimation waits until SetUpAnimation has built the override, then maps the
 * default clip's name to the new clip.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class AnimationOverride : MonoBehaviour
{
    private Animator _animator;
    public Animator Animator => _animator;

    private AnimatorOverrideController animatorOverride;

    public void SetUpAnimation(Animator animator)
    {
        _animator = animator;
        // The override is built once, from the first animator's controller; later animators, such
        // as a new skin's, get that same override.
        if (animatorOverride == null)
        {
            animatorOverride = new AnimatorOverrideController(animator.runtimeAnimatorController);
        }
        animator.runtimeAnimatorController = animatorOverride;
    }

    public void SetUpNewSkin(Transform skinTransform, Animator skinAnimator)
    {
        SetUpAnimation(skinAnimator);
    }

    public async void ReplaceAnimation(AnimationClip defaultClip, AnimationClip newClip)
    {
        await UniTask.WaitUntil(() => animatorOverride != null);
        animatorOverride[defaultClip.name] = newClip;
    }

    public bool IsHasAnimator()
    {
        return _animator;
    }
}
