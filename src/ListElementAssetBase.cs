/*
 * A ScriptableObject holding a runtime list without duplicates. Add skips elements already present
 * and recreates the list if it is null, while Remove ignores elements that are missing and lists
 * that are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListElementAssetBase<T> : ScriptableObject
{
    private List<T> list = new();
    public List<T> List => list;

    public void Add(T element)
    {
        if (list == null)
        {
            list = new List<T>();
        }

        if (!(list.Contains(element)))
        {
            list.Add(element);
        }
    }

    public void Remove(T element)
    {
        if (list == null || list.Count <= 0)
        {
            return;
        }

        if (list.Contains(element))
        {
            list.Remove(element);
        }
    }
}
