/*
 * Shows the game start countdown from the GameStateComp singleton as a whole number and disables
 * the text once it reads -1; nothing here enables it again.
 */
using Quantum;
using UnityEngine;
using UnityEngine.UI;

public class CounDownScript : QuantumCallbacks
{
    [SerializeField] private Text Text;

    public override unsafe void OnUpdateView(QuantumGame game)
    {
        if (!game.Frames.Predicted.Unsafe.TryGetPointerSingleton<GameStateComp>(out GameStateComp* gameStateComp))
            return;
        
        Text.text = gameStateComp->countdownStartGame.AsInt.ToString();
        if (Text.text == "-1")
        {
            Text.enabled = false;
        }
    }
}
