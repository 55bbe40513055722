/*
 * Base for skin-dependent cosmetic providers that change clips through an AnimationOverride; it
 * passes a given Animator to that override and skips the call when no reference is set.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationOverride))]
public abstract class AnimatorOverriderCosmeticProvider<T> : LobbyCharacterCosmeticControlDependSkin<T>, IAnimatorAbleSetUp
    where T : ICosmeticResource
{
    [SerializeField] protected AnimationOverride _animationOverride;

    public void SetUpAnimator(Animator animator)
    {
        _animationOverride?.SetUpAnimation(animator);
    }
    
    /// <summary>
    /// Editor-time lookup fills an empty reference by searching this object and its ancestors, then
    /// this object alone.
    /// </summary>
    private void OnValidate()
    {
        if (!_animationOverride)
        {
            _animationOverride = GetComponentInParent<AnimationOverride>();
        }
        
        if (!_animationOverride)
        {
            _animationOverride = GetComponent<AnimationOverride>();
        }
    }
}
