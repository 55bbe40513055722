using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of game objects shared through an asset: instances are kept per prefab, handed out
/// under a parent and taken back inactive under the despawn parent, so cosmetics can be swapped
/// without instantiating them again.
/// </summary>
[CreateAssetMenu(fileName = "GameObjectPoolSO", menuName = "ScriptableObject/GameObjectPoolSO")]
public class GameObjectPoolSO : ScriptableObject
{
    private readonly Dictionary<GameObject, Stack<GameObject>> inactiveByPrefab = new Dictionary<GameObject, Stack<GameObject>>();
    private readonly Dictionary<GameObject, GameObject> prefabOfInstance = new Dictionary<GameObject, GameObject>();
    private Transform despawnParent;

    /// <summary>
    /// Where despawned instances wait, so they outlive the object they were spawned on.
    /// </summary>
    public void SetUpDespawnParent(Transform parent)
    {
        despawnParent = parent;
    }

    /// <summary>
    /// A waiting instance of the prefab, or a new one, active under the parent with the prefab's
    /// local placement; a missing prefab gives null.
    /// </summary>
    public GameObject Spawn(GameObject prefab, Transform parent)
    {
        if (prefab == null)
            return null;

        if (inactiveByPrefab.TryGetValue(prefab, out var inactive))
        {
            while (inactive.Count > 0)
            {
                var instance = inactive.Pop();
                if (instance == null)
                {
                    prefabOfInstance.Remove(instance);
                    continue;
                }

                var instanceTransform = instance.transform;
                instanceTransform.SetParent(parent, false);
                instanceTransform.localPosition = prefab.transform.localPosition;
                instanceTransform.localRotation = prefab.transform.localRotation;
                instanceTransform.localScale = prefab.transform.localScale;
                instance.SetActive(true);
                return instance;
            }
        }

        var created = Instantiate(prefab, parent);
        prefabOfInstance[created] = prefab;
        return created;
    }

    /// <summary>
    /// Takes an instance back: it waits inactive for the next spawn of its prefab. An object this
    /// pool did not make is destroyed.
    /// </summary>
    public void DeSpawn(GameObject instance)
    {
        if (instance == null)
            return;

        if (!prefabOfInstance.TryGetValue(instance, out var prefab))
        {
            Destroy(instance);
            return;
        }

        if (!inactiveByPrefab.TryGetValue(prefab, out var inactive))
        {
            inactive = new Stack<GameObject>();
            inactiveByPrefab[prefab] = inactive;
        }

        if (inactive.Contains(instance))
            return;

        instance.SetActive(false);
        instance.transform.SetParent(despawnParent, false);
        inactive.Push(instance);
    }

    /// <summary>
    /// Destroys the waiting instances and forgets every instance the pool made.
    /// </summary>
    public void Dispose()
    {
        foreach (var inactive in inactiveByPrefab.Values)
        {
            foreach (var instance in inactive)
            {
                if (instance != null)
                    Destroy(instance);
            }
        }

        inactiveByPrefab.Clear();
        prefabOfInstance.Clear();
    }
}
