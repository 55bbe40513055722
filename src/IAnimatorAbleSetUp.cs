using UnityEngine;

/// <summary>
/// A cosmetic control that needs the animator of each new skin before it applies its cosmetic.
/// </summary>
public interface IAnimatorAbleSetUp
{
    void SetUpAnimator(Animator animator);
}
