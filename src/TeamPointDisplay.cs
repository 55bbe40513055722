/*
 * Each view update writes both teams' points from the TeamPointComp singleton into two text fields
 * and leaves them unchanged when there is no singleton.
 */
using Quantum;
using UnityEngine;
using UnityEngine.UI;


public class TeamPointDisplay : QuantumCallbacks
{
    [SerializeField] private Text teamAPointTxt;
    [SerializeField] private Text teamBPointTxt;
    
    public override void OnUpdateView(QuantumGame game)
    {
        base.OnUpdateView(game);

        if (!game.Frames.Predicted.TryGetSingleton(out TeamPointComp teamPointComp))
            return;

        teamAPointTxt.text = teamPointComp.TeamAPoint.ToString();
        teamBPointTxt.text = teamPointComp.TeamBPoint.ToString();
    }
}
