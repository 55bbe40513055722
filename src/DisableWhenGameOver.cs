/*
 * Subscribes in Awake and deactivates its object unconditionally when the simulation reports game
 * over.
 */
using Quantum;
using UnityEngine;

public class DisableWhenGameOver : MonoBehaviour
{
    private void Awake()
    {
        QuantumEvent.SubscribeManual<EventGameOver>(this,HandleEventGameOver);
    }

    private void HandleEventGameOver(EventGameOver callback)
    {
        gameObject.SetActive(false);
    }
}
