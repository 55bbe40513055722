/*
 * Plays the dance animation each time a dance cosmetic finishes loading. The animator comes from
 * the skin-change callback. Each load either sets the dance flag or restarts the dance if the flag
 * is already on.
 */
using System;
using UnityEngine;
using Cysharp.Threading.Tasks;

public class PreviewSelectDanceCosmeticControl : MonoBehaviour
{
    [SerializeField]
    private DanceAnimationCosmeticProvider danceCosmeticApplier;
    [SerializeField]
    private ICharacterSkin characterSkin;
    Animator skinAnimator;

    void Awake()
    {
        characterSkin = GetComponent<ICharacterSkin>();
        if (characterSkin == null)
        {
            characterSkin = GetComponentInParent<ICharacterSkin>();
        }
        danceCosmeticApplier.OnDoneLoadCosmetic += PlayDanceAnimation;
        characterSkin.AssignChangeSkinCallBack(SetUpNewSkin);
    }

    void OnDestroy()
    {
        danceCosmeticApplier.OnDoneLoadCosmetic -= PlayDanceAnimation;
        
    }

    public void SetUpNewSkin(GameObject skinTransform, Animator skinAnimator)
    {
        this.skinAnimator = skinAnimator;
    }

    async void PlayDanceAnimation()
    {
        await UniTask.WaitUntil(() => skinAnimator != null, PlayerLoopTiming.Update);
        // Setting a bool that is already true changes nothing, so a second load clears it and sets
        // it again one frame later to restart the dance.
        if (skinAnimator.GetBool(AnimConstants.I_DANCE)) RestartDanceAnimation();
        else skinAnimator.SetBool(AnimConstants.I_DANCE, true);
    }

    async void RestartDanceAnimation()
    {
        skinAnimator.SetBool(AnimConstants.I_DANCE, false);
        // The one-frame gap lets the animator see the false value before it is set back to true.
        await UniTask.DelayFrame(1, PlayerLoopTiming.Update);
        skinAnimator.SetBool(AnimConstants.I_DANCE, true);
    }
}
