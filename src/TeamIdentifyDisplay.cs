/*
 * Gives a player's mesh its team material once. After the entity has both a BoolComp whose flag is
 * set and a TeamComp for TeamA or TeamB, the matching material is assigned and later view updates
 * return at once.
 */
using Quantum;
using UnityEngine;


public class TeamIdentifyDisplay : QuantumCallbacks
{
    [SerializeField] private EntityView entityView;
    [SerializeField] private MeshRenderer meshRenderer;
    [SerializeField] private Material teamAMat;
    [SerializeField] private Material teamBMat;


    private bool setedUp;
    
    public override unsafe void OnUpdateView(QuantumGame game)
    {
        if (setedUp)
            return;
        Frame f = game.Frames.Predicted;
        if (!f.Unsafe.TryGetPointer(entityView.EntityRef, out Quantum.BoolComp* isPlayer))
            return;
        if (!f.Unsafe.TryGetPointer(entityView.EntityRef, out TeamComp* teamComp))
            return;
        if (isPlayer->flag)
        {
            if (teamComp->team == Team.TeamA)
            {
                if (meshRenderer.material != teamAMat)
                {
                    meshRenderer.material = teamAMat;
                    // The setup flag is set only when a material is assigned, so entities that are
                    // not yet ready are checked again on later updates.
                    setedUp = true;
                }
            }
            else if (teamComp->team == Team.TeamB)
            {
                if (meshRenderer.material != teamBMat)
                {
                    meshRenderer.material = teamBMat;
                    setedUp = true;
                }
            }
        }
    }
}
