/*
 * Shows the left or right slash object according to EffectSlashComp.Left on this view's entity,
 * switching only when the flag changes.
 */
using Quantum;
using UnityEngine;

public class SlashEffectComp : QuantumCallbacks
{
    [SerializeField] private EntityView entityView;
    [SerializeField] private GameObject left;
    [SerializeField] private GameObject right;
    private                  bool       isLeft;
    public override void OnUpdateView(QuantumGame game)
    {
        if (!entityView)
        {
            return;
        }
        
        if (game.Frames.Predicted.TryGet(entityView.EntityRef, out EffectSlashComp slashComp) == false)
        {
            return;
        }
        
        // isLeft starts false, so if the first value read is false neither object is set here; the
        // objects keep their scene state until Left becomes true.
        if (isLeft != slashComp.Left) 
        {
            isLeft = slashComp.Left;
            if (slashComp.Left)
            {
                left.SetActive(true);
                right.SetActive(false);
            }
            else
            {
                left.SetActive(false);
                right.SetActive(true);
            }
        }
    }
}
