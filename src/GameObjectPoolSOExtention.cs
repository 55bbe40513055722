/*
 * Returns old to the pool if it is still alive, then spawns sourceNew under parent and returns it.
 */
using UnityEngine;

public static class GameObjectPoolSOExtention
{
    public static GameObject TryDespawnOldAndSpawnNew(this GameObjectPoolSO pool, GameObject old, GameObject sourceNew, Transform parent)
    {
        if (old)
        {
            pool.DeSpawn(old);
        }

        return pool.Spawn(sourceNew, parent);
    }
}
