/*
 * Holds the animator parameter hashes and a view component that copies BearEffectComp's Punch and
 * Left flags from the predicted frame into animator bools. The animator is fetched from the
 * children on first use, and parameters are written only when Punch changes.
 */
using Quantum;
using UnityEngine;

public static class MiniBearAnimConstants
{
    public const string S_PUNCH  = "Punch";
    public const string S_LEFT   = "Left";

    /// <summary>
    /// Hashed once so SetBool calls avoid string lookups.
    /// </summary>
    public static int I_PUNCH = Animator.StringToHash(S_PUNCH);
    public static int I_LEFT   = Animator.StringToHash(S_LEFT);
}

public class MiniBearComp : QuantumCallbacks
{
    private bool isPunch;
    
    [SerializeField] private EntityView entityView;
    [SerializeField] private Animator animator;

    public override void OnUpdateView(QuantumGame game)
    {
        if (!entityView)
        {
            return;
        }
        if (!animator)
        {
            // Falls back to the first Animator in the children; if none is found the conditional
            // calls below skip the writes.
            animator = GetComponentInChildren<Animator>();
        }
        if (game.Frames.Predicted.TryGet(entityView.EntityRef, out BearEffectComp bearEffectComp) == false)
        {
            return;
        }

        // Left is written only together with a Punch change, so a change to Left alone does not
        // reach the animator.
        if (isPunch == bearEffectComp.Punch)
        {
            return;
        }

        isPunch = bearEffectComp.Punch;
        animator?.SetBool(MiniBearAnimConstants.I_PUNCH,  isPunch);
        animator?.SetBool(MiniBearAnimConstants.I_LEFT,   bearEffectComp.Left);
    }
}
