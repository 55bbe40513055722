/*
 * Invoke creates a new command of type T and sends it to the default Quantum game.
 */
using Photon.Deterministic;
using Quantum;
using UnityEngine;

public class QTSendCommandNoParamBase<T> : MonoBehaviour where T : DeterministicCommand, new()
{
    public void Invoke()
    {
        T tempCommand = new T();
        QuantumRunner.Default.Game.SendCommand(tempCommand);
        
    }
}
