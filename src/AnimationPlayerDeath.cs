/*
 * Leaves a death effect behind when this component is disabled, spawned at the parent's position
 * and destroyed after effectDelay seconds.
 */
using UnityEngine;
using Quantum;

public class AnimationPlayerDeath : QuantumCallbacks
{
    [SerializeField] GameObject deathEffect;
    [SerializeField] float effectDelay;

    protected override void OnDisable()
    {
        base.OnDisable();
        QuantumEvent.UnsubscribeListener<EventOnPlayerWin>(listener: this);
        Destroy(Instantiate(deathEffect, transform.parent.position, Quaternion.identity), effectDelay);
    }

}
