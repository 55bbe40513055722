/*
 * Overrides EnableWhenStart with an empty body, so the start-timer event leaves the canvas alone.
 * The Quantum EnableJoystick event, subscribed in Awake after base setup, instead makes the canvas
 * group visible and raycast-blocking.
 */
using UnityEngine;

public class MobileFirstMatchCanvas : MobileControlCanvas
{
    protected override void Awake()
    {
        base.Awake();
        QuantumUnityStaticDispatcherAdapter<QuantumUnityEventDispatcher, Quantum.EventBase>.Subscribe<Quantum.EventEnableJoystick>(
            this, EnableJoystick
        );
    }
    private void EnableJoystick(Quantum.EventEnableJoystick callback)
    {
        canvasGroupMobile.blocksRaycasts = true;
        canvasGroupMobile.alpha = 1;
    }

    protected override void EnableWhenStart(Quantum.EventBeginTimerStartGame callback)
    {
        
    }
}
