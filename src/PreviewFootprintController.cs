/*
 * Makes the preview character look like it is running when a footprint cosmetic finishes loading.
 * The skin is turned sideways once and the animator's move speed is set. The animator comes from
 * the skin-change callback, and the speed waits until that callback has supplied it.
 */
using UnityEngine;
using Cysharp.Threading.Tasks;

[DisallowMultipleComponent]
public class PreviewFootprintController : MonoBehaviour
{
    [SerializeField]
    private PreviewFootprintCosmeticProvider footprintApplier;

    [SerializeField]
    private float characterAnimMoveSpeed = 5;

    [SerializeField]
    private ICharacterSkin characterSkin;
    Animator skinAnimator;
    /// <summary>
    /// Set before the rotation is tried, so the rotation is attempted at most once.
    /// </summary>
    bool isDoneApplyRotate;
    public void SetUpSkin(GameObject skinTransform, Animator skinAnimator)
    {
        this.skinAnimator = skinAnimator;
    }

    void Awake()
    {
        characterSkin = GetComponent<ICharacterSkin>();
        if (characterSkin == null)
        {
            characterSkin = GetComponentInParent<ICharacterSkin>();
        }
        footprintApplier.OnDoneLoadCosmetic += ApplyRunAnimation;
        characterSkin.AssignChangeSkinCallBack(SetUpSkin);
    }

    void OnDestroy()
    {
        footprintApplier.OnDoneLoadCosmetic -= ApplyRunAnimation;
    }

    async void ApplyRunAnimation()
    {
        if (!isDoneApplyRotate)
        {
            isDoneApplyRotate = true;
            // override skin rotation
            var skinComp = characterSkin as MonoBehaviour;
            // If the skin is not a MonoBehaviour, this call stops here; later calls skip the
            // rotation and set the speed.
            if (!skinComp)
            {
                return;
            }

            skinComp.transform.rotation = Quaternion.Euler(0, -90, 0);
        }
        
        // Waits every frame until SetUpSkin has supplied an animator.
        await UniTask.WaitUntil(() => skinAnimator != null, PlayerLoopTiming.Update);
        skinAnimator.SetFloat(AnimConstants.I_MOVE_SPEED, this.characterAnimMoveSpeed);
    }
}
