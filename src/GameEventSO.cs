/*
 * Generic event channel kept as a ScriptableObject asset. Every object that references the same
 * asset shares its list of registered handlers, and Raise hands one payload to each handler,
 * newest first. A handler that throws is logged with the asset name and does not stop the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
public abstract class GameEventSO<T> : ScriptableObject
{
    private event Action<T> EventListeners;
    private List<Action<T>> listAction = new List<Action<T>>();

    /// <summary>
    /// Duplicates are kept, so a delegate registered twice runs twice, and each UnRegisterEvent
    /// call removes only one copy.
    /// </summary>
    public void RegisterEvent(Action<T> action)
    {
        listAction.Add(action);
    }

    public void UnRegisterEvent(Action<T> action)
    {
        listAction.Remove(action);
    }
    public virtual void Raise(T item)
    {
        try
        {
            EventListeners?.Invoke(item);
        }
        catch (Exception e)
        {
            AdminLog.LogError($"GameEventSO EventListeners {name} " + $"- ex {e.StackTrace}");
        }
        
        if (listAction == null)
        {
            CommonLog.LogError("Raise ListAction NULL");
            return;
        }

        if (listAction.Count == 0)
        {
            return;
        }

        // Walking backwards lets a handler unregister itself during Raise without shifting the
        // entries still to be visited.
        for (int i = listAction.Count - 1; i >= 0; i--)
        {
            try
            {
                listAction[i]?.Invoke(item);
            }
            catch (Exception e)
            {
                AdminLog.LogError($"GameEventSO {name} " + $"- ex {e.StackTrace}");
            }
        }
    }
}
