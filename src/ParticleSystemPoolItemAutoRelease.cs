/*
 * Returns a pooled particle effect to its pool when it stops. Start sets the stop action to
 * Callback so Unity calls OnParticleSystemStopped, which releases the effect. Copies with no pool
 * assigned do nothing.
 */
using UnityEngine;
using UnityEngine.Pool;

public class ParticleSystemPoolItemAutoRelease : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem _effect;
    public IObjectPool<ParticleSystem> pool;
    
    private void Start()
    {
        var main = _effect.main;
        main.stopAction = ParticleSystemStopAction.Callback;
    }
    
    
    void OnParticleSystemStopped()
    {
        pool?.Release(_effect);
    }

    private void OnValidate()
    {
        if (!_effect)
        {
            _effect = GetComponent<ParticleSystem>();
        }
    }
}
