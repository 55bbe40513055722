using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of UI items made from one prefab under one container: spawning reuses a cleared item
/// before making a new one, and items show in the order they were spawned.
/// </summary>
public class SpawnPool : MonoBehaviour
{
    /// <summary>
    /// The items the pool has made: those in use and those cleared and waiting.
    /// </summary>
    public class SpawnedItems
    {
        private readonly List<GameObject> inUse = new List<GameObject>();
        private readonly Stack<GameObject> waiting = new Stack<GameObject>();

        /// <summary>
        /// Hides every item in use and keeps it for the next spawns.
        /// </summary>
        public void Clear()
        {
            foreach (var item in inUse)
            {
                if (item == null)
                    continue;
                item.SetActive(false);
                waiting.Push(item);
            }

            inUse.Clear();
        }

        internal GameObject TakeWaiting()
        {
            while (waiting.Count > 0)
            {
                var item = waiting.Pop();
                if (item != null)
                    return item;
            }

            return null;
        }

        internal void MarkInUse(GameObject item)
        {
            inUse.Add(item);
        }
    }

    [SerializeField] private GameObject itemPrefab;
    [SerializeField] private Transform container;

    private SpawnedItems pool;

    public SpawnedItems Pool => pool ??= new SpawnedItems();

    /// <summary>
    /// An active item, shown after those spawned before it, and its T component.
    /// </summary>
    public T SpawnItem<T>() where T : Component
    {
        var item = Pool.TakeWaiting();
        if (item == null)
            item = Instantiate(itemPrefab, container != null ? container : transform);

        item.SetActive(true);
        item.transform.SetAsLastSibling();
        Pool.MarkInUse(item);
        return item.GetComponent<T>();
    }
}
