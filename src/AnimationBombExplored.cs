/*
 * Spawns a one-shot explosion particle effect wherever the simulation reports a bomb exploding.
 * Each event gets its own clone, which plays at the event position.
 */
using UnityEngine;
using Quantum;

public class AnimationBombExplored : QuantumCallbacks
{
    [SerializeField] ParticleSystem m_ExplosionAnimation;
    [SerializeField] ParticleSystem tail;
    [SerializeField] float heightOffFx;
    void Start()
    {
        QuantumEvent.Subscribe<EventBombExplored>(listener: this, handleBombExplored);
    }

    void handleBombExplored(EventBombExplored eventBombExplored)
    {
        ParticleSystem explosionEffectClone = Instantiate(m_ExplosionAnimation);
        explosionEffectClone.transform.position = (eventBombExplored.exploredPosition).ToUnityVector3();
        explosionEffectClone.Play();
        // The clone is removed after a fixed 1 s whatever the particle system's own duration, so
        // longer effects are cut off.
        Destroy(explosionEffectClone.gameObject, 1.0f);

    }

    void Update()
    {

    }
}
