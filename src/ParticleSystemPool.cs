/*
 * Pools copies of one particle effect prefab with Unity's pool API. The pool is built on first
 * access: Stack uses ObjectPool with a default capacity of 10, and any other type uses LinkedPool;
 * both are capped at maxPoolSize. New copies that carry the auto-release component get a reference
 * to this pool, so they go back to it when their effect stops. Taking a copy activates it and
 * returning one deactivates it. The spawn methods take a copy, place it and play it.
 */
using UnityEngine;
using UnityEngine.Pool;

public class ParticleSystemPool : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem _rootEffect;
    [SerializeField]
    private bool collectionChecks = true;
    [SerializeField]
    private int maxPoolSize = 40;
    [SerializeField]
    private PoolType poolType;
    
    private IObjectPool<ParticleSystem> _pool;

    public IObjectPool<ParticleSystem> Pool
    {
        get
        {
            if (_pool == null)
            {
                if (poolType == PoolType.Stack)
                {
                    _pool = new ObjectPool<ParticleSystem>(GetRootEffect,
                        OnTakeFromPool, OnReturnedToPool, OnDestroyPoolObject, collectionChecks, 10, maxPoolSize);
                }
                else
                {                
                    _pool = new LinkedPool<ParticleSystem>(GetRootEffect,
                        OnTakeFromPool, OnReturnedToPool, OnDestroyPoolObject, collectionChecks, maxPoolSize);
                }
            }
            return _pool;
        }
    }
    
    
    


    private ParticleSystem GetRootEffect()
    {
        ParticleSystem system = Instantiate(_rootEffect);
        if (system.TryGetComponent<ParticleSystemPoolItemAutoRelease>(out var item))
        {
            // This only runs from Pool.Get after the Pool getter has stored _pool, so the item
            // gets a non-null pool.
            item.pool = _pool;
        }
        return system;
    }
    
    private void OnReturnedToPool(ParticleSystem system)
    {
        system.gameObject.SetActive(false);
    }
    
    private void OnTakeFromPool(ParticleSystem system)
    {
        system.gameObject.SetActive(true);

    }
    
    private void OnDestroyPoolObject(ParticleSystem system)
    {
        // Unity's null check also skips copies already destroyed elsewhere, for example along with
        // their scene.
        if (system != null && system.gameObject != null)
        {
            Destroy(system.gameObject);
        }
    }

    public void SpawnParticleSystem()
    {
        ParticleSystem system = Pool.Get();
        system.transform.position = transform.position;
        system.Play();
    }
    
    public void SpawnParticleSystem(Vector3 pos)
    {
        ParticleSystem system = Pool.Get();
        system.transform.position = pos;
        system.Play();
    }

    public enum PoolType
    {
        Stack,
        LinkedList,
    }

    private void OnDestroy()
    {
        // Going through Pool creates an empty pool here if it was never used; Clear destroys the
        // copies held inactive.
        Pool.Clear();
    }
}
