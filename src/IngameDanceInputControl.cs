/*
 * Starts this character's dance animation when a Quantum dance event for its own entity arrives,
 * and stops the dance once the character moves. The skin animator comes from the skin change
 * callback, and dancing is blocked while the dance provider loads a cosmetic. The start position
 * is stored when a dance begins, and Update ends the dance when the character strays from it.
 */
using UnityEngine;
using Quantum;
using Cysharp.Threading.Tasks;

public class IngameDanceInputControl : MonoBehaviour
{
    [SerializeField] private EntityView mineEntityView;
    [SerializeField] private CosmeticConfigAsset cosmeticConfigAsset;
    [SerializeField] private DanceAnimationCosmeticProvider danceCosmeticProvider;
    [SerializeField] protected ICharacterSkin characterSkinControl;
    private Vector3 dancePos;
    private UnityEngine.Animator skinAnimator;
    private bool _canPlayDance = false;

    public IngameDanceInputControl()
    {
    }

    private void Awake()
    {
        characterSkinControl = GetComponent<ICharacterSkin>();
        if (characterSkinControl == null)
        {
            characterSkinControl = GetComponentInParent<ICharacterSkin>();
        }
        
        // Registers for skin changes; the animator stays null until the first callback arrives.
        characterSkinControl.AssignChangeSkinCallBack(this.SetUpSkin);
        mineEntityView = GetComponentInParent<EntityView>();
        QuantumEvent.Subscribe<EventOnCharacterDance>(this, this.HandleEventPlayerDance);
        danceCosmeticProvider.OnStartLoadCosmetic += () => _canPlayDance = false;
        // The flag starts false, so no dance plays until a provider load has finished.
        danceCosmeticProvider.OnDoneLoadCosmetic += () => _canPlayDance = true;
    }

    private async void HandleEventPlayerDance(EventOnCharacterDance callback)
    {
        if (callback.characterRef != mineEntityView.EntityRef)
        {
            return;
        }
        
        if (!_canPlayDance)
        {
            return;
        }

        // Waits for the first skin animator, so an event that arrives before any skin is set
        // resumes later.
        await UniTask.WaitUntil(() => skinAnimator != null);
        
        // Already dancing, so the stored start position is left as it is.
        if (skinAnimator.GetBool(AnimConstants.I_DANCE))
        {
            return;
        }
        
        skinAnimator.SetBool(AnimConstants.I_DANCE, true);
        this.dancePos = transform.position;
    }

    public void SetUpSkin(GameObject skinTransform, Animator skinAnimator)
    {
        this.skinAnimator = skinAnimator;
    }

    private void Update()
    {
        if (skinAnimator != null && skinAnimator.GetBool(AnimConstants.I_DANCE))
        {
            // 0.02 is a squared distance, so moving about 0.14 units (the square root of 0.02)
            // from the start ends the dance.
            if ((this.transform.position - dancePos).sqrMagnitude > 0.02f)
            {
                skinAnimator.SetBool(AnimConstants.I_DANCE, false);
            }
        }
    }

    private void Reset()
    {
        this.mineEntityView = GetComponentInParent<EntityView>();
    }
}
