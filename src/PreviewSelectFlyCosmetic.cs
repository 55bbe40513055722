/*
 * Fires the fly-craft preview trigger after a fly cosmetic finishes loading, and clears the fly-up
 * flag when this object is disabled. The animator comes from the skin-change callback.
 */
using System;
using UnityEngine;
using Cysharp.Threading.Tasks;

class PreviewSelectFlyCosmetic : MonoBehaviour
{
    [SerializeField]
    private PreviewFlyCraftCosmeticProvider cosmeticProvider;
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
        characterSkin.AssignChangeSkinCallBack(SetUpSkin);
        cosmeticProvider.OnDoneLoadCosmetic += PlayPreviewAnimation;
    }
    void OnDestroy()
    {
        cosmeticProvider.OnDoneLoadCosmetic -= PlayPreviewAnimation;
    }
    public void SetUpSkin(GameObject skin, Animator skinAnimator)
    {
        this.skinAnimator = skinAnimator;
    }
    void OnDisable()
    {
        // skinAnimator is used without waiting here, so SetUpSkin must have run before the object
        // is disabled.
        skinAnimator.SetBool(AnimConstants.I_FLY_CRAFT_UP, false);
    }
    public async void PlayPreviewAnimation()
    {
        // A 50 ms delay on scaled time, then a wait until an animator exists, before the trigger
        // fires.
        await UniTask.Delay(50, ignoreTimeScale: false, PlayerLoopTiming.Update);
        await UniTask.WaitUntil(() => skinAnimator != null, PlayerLoopTiming.Update);
        skinAnimator.SetTrigger(AnimConstants.I_PREVIEW_FLY_CRAFT);
    }
}
