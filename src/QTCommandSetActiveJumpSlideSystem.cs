/*
 * Sends a command telling the default Quantum game to switch the jump-slide system on or off.
 */
using Quantum;
using UnityEngine;

public class QTCommandSetActiveJumpSlideSystem : MonoBehaviour
{
    public void SetActive(bool _activate)
    {
        QuantumRunner.Default.Game.SendCommand(new CommandSetActiveJumpSlideSystem
        {
            activate = _activate,
        });
    }
}
