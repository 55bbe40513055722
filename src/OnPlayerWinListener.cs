/*
 * Each time it is enabled, subscribes to the Quantum OnPlayerWin event and forwards every received
 * event to the inspector-wired OnPlayerWinEvent.
 */
using Quantum;
using UnityEngine;
using UnityEngine.Events;

public class OnPlayerWinListener : MonoBehaviour
{
    public UnityEvent<EventOnPlayerWin> OnPlayerWinEvent;
    
    private void OnEnable()
    {
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, Quantum.EventBase>.Subscribe<EventOnPlayerWin>(
            this, (Quantum.EventOnPlayerWin eventWin) =>
            {
                OnPlayerWinEvent.Invoke(eventWin);
            }
        );
    }
}
