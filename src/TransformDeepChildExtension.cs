/*
 * Searches a transform hierarchy breadth-first by name, starting with the parent itself. The
 * shallowest match wins, and null comes back when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

public static class TransformDeepChildExtension
{
    //Breadth-first search
    public static Transform FindDeepChild(this Transform aParent, string aName)
    {
        var queue = new Queue<Transform>();
        queue.Enqueue(aParent);
        while (queue.Count > 0)
        {
            var c = queue.Dequeue();
            if (c.name == aName)
            {
                return c;
            }

            foreach (Transform t in c)
            {
                queue.Enqueue(t);
            }
        }
        return null;
    }
}
