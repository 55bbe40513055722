/*
 * Turns on the back-bling preview animation when a back-bling cosmetic finishes loading, but only
 * when the PreviewCosmeticAddInType marker says back bling is the type being previewed. The
 * animator comes from the skin-change callback, and the animation waits until it is set.
 */
using System;
using UnityEngine;
using Cysharp.Threading.Tasks;

class PreviewSelectBackblingController : MonoBehaviour
{
    [SerializeField]
    private BackBlingCosmeticProvider backblingCosmeticApplier;
    [SerializeField]
    private ICharacterSkin characterSkin;
    [SerializeField]
    private PreviewCosmeticAddInType previewAddInType;
    
    public Animator skinAnimator;
    bool canPlayAnim;

    void Awake()
    {
        characterSkin = GetComponent<ICharacterSkin>();
        if (characterSkin == null)
        {
            characterSkin = GetComponentInParent<ICharacterSkin>();
        }
        backblingCosmeticApplier.OnDoneLoadCosmetic += PlayPreviewBackblingAnimation;
        characterSkin.AssignChangeSkinCallBack(SetUpNewSkin);
    }

    void OnDestroy()
    {
        backblingCosmeticApplier.OnDoneLoadCosmetic -= PlayPreviewBackblingAnimation;
        
    }

    public void SetUpNewSkin(GameObject skinTransform, Animator skinAnimator)
    {
        this.skinAnimator = skinAnimator;
    }

    async void PlayPreviewBackblingAnimation()
    {
        // The marker is set by EquipCosmeticScreen; a missing marker or any other type means no
        // animation.
        if (!previewAddInType || previewAddInType.cosmeticAddinType != CosmeticAddInType.BackBlingCosmetic)
        {
            return;
        }

        // Waits every frame until SetUpNewSkin has supplied an animator.
        await UniTask.WaitUntil(() => skinAnimator != null, PlayerLoopTiming.Update);
        skinAnimator.SetBool(AnimConstants.I_PREVIEW_BACK_BLING, true);
    }
}
