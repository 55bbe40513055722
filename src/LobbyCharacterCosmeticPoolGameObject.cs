/*
 * Adds a pooled GameObject slot to the cosmetic controllers: a despawn returns the current
 * instance to the pool and clears the reference, and quitting the application disposes the pool.
 */
using UnityEngine;

public abstract class LobbyCharacterCosmeticPoolGameObject : LobbyCharacterCosmeticControlBase, IPoolerNetWorkBehaviour
{
    [SerializeField] protected GameObjectPoolSO _poolSO;
    protected GameObject _currentGameObject;
    public virtual void OnNetWorkBehaviourDespawn()
    {
        if (_currentGameObject)
        {
            _poolSO.DeSpawn(_currentGameObject);
        }
        _currentGameObject = null;
    }
    void OnApplicationQuit()
    {
        _poolSO.Dispose();
    }
}
