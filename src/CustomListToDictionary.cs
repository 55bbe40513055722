using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A key-value map that Unity can serialize: the pairs are a list, looked up by key.
/// </summary>
[Serializable]
public class CustomListToDictionary<TKey, TValue>
{
    [Serializable]
    public class Pair
    {
        public TKey key;
        public TValue value;
    }

    [SerializeField] private List<Pair> items = new List<Pair>();

    /// <summary>
    /// The first pair with the key wins.
    /// </summary>
    public bool TryGetValue(TKey key, out TValue value)
    {
        foreach (var pair in items)
        {
            if (EqualityComparer<TKey>.Default.Equals(pair.key, key))
            {
                value = pair.value;
                return true;
            }
        }

        value = default;
        return false;
    }

    public TValue[] GetAllItems()
    {
        var values = new TValue[items.Count];
        for (int i = 0; i < items.Count; i++)
        {
            values[i] = items[i].value;
        }
        return values;
    }
}
