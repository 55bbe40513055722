using Quantum;
using UnityEngine;


/// <summary>
/// Plays the death animation and notice when the fatality play flag changes.
/// </summary>
public class CharacterAnimatorControllerWithFatality : CharacterAnimationController
{
    private bool isPlayAnim = false;
    [SerializeField] private GameObject DeadNotice;
    
    private void Start()
    {
        isPlayAnim = false;
    }

    public override void OnUpdateView(QuantumGame game)
    {
        if(!entityView)
            return;

        if (!animator)
        {
            // The animator is looked up lazily because it may be added under this object after
            // start.
            animator = GetComponentInChildren<Animator>();
        }
        
        if(!game.Frames.Predicted.TryGet(entityView.EntityRef, out CharacterFatalityComp fatalityComp))
            return;
        //nếu isPlayAnim không thay đổi thì return
        if (this.isPlayAnim == fatalityComp.IsPlayAnim)
            return;

        this.isPlayAnim = fatalityComp.IsPlayAnim;
        //set trạng thái animator lại theo biến isPlayAnim
        SetBool(AnimConstants.I_DEAD,isPlayAnim);

        DeadNotice.SetActive(isPlayAnim);
        // Dead is played only when the fatality starts, not again when it ends.
        if (isPlayAnim)
            animator.Play("Dead");
    }
}
