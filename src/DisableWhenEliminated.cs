/*
 * Hides its object when the simulation raises the local player's lose event, if it is still active
 * in the hierarchy.
 */
using Quantum;
using UnityEngine;

public class DisableWhenEliminated : MonoBehaviour
{
    private void Start()
    {
        QuantumEvent.SubscribeManual<EventOnLocalPlayerLose>(this,HandleEventOnLocalPlayerLose);
    }

    private void HandleEventOnLocalPlayerLose(EventOnLocalPlayerLose callback)
    {
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
    }
}
