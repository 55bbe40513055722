/*
 * Forwards a spawn position to a particle system pool.
 */
using UnityEngine;

public class OnPositionSpawnEventHandle : MonoBehaviour
{
    public ParticleSystemPool pool;

    public void OnSpawnObject(Vector3 pos)
    {
        pool.SpawnParticleSystem(pos);
    }
}
