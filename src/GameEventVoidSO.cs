/*
 * Event channel asset with no payload that follows the GameEventSO<T> pattern. Handlers live in a
 * list on the asset, Raise runs them from the last registered to the first, and each call sits in
 * its own try/catch so one failing handler is logged with the asset name and the rest still run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName = "GameEventVoidSO", menuName = "Configs/GameEventVoidSO")]
public class GameEventVoidSO : ScriptableObject
{
    private event Action EventListeners;
    private List<Action> listAction = new List<Action>();

    public void RegisterEvent(Action action)
    {
        listAction.Add(action);
    }

    public void UnRegisterEvent(Action action)
    {
        // Removes only the first matching delegate, so a handler registered twice needs two calls
        // to be fully removed.
        listAction.Remove(action);
    }

    /// <summary>
    /// The ContextMenu entry lets Raise be fired from the asset's inspector in the editor to test
    /// listeners by hand.
    /// </summary>
    [ContextMenu("Raise")]
    public void Raise()
    {
        try
        {
            EventListeners?.Invoke();
        }
        catch (Exception e)
        {
            AdminLog.LogError($"GameEventVoidSO EventListeners {name} " + $"- ex {e.StackTrace}");
        }
        
        if (listAction == null)
        {
            CommonLog.LogError("Raise ListAction NULL" + name);
            return;
        }

        if (listAction.Count == 0)
        {
            return;
        }

        // The reverse order lets a handler remove itself mid-loop without making the loop skip the
        // handlers still to be called.
        for (int i = listAction.Count - 1; i >= 0; i--)
        {
            try
            {
                listAction[i]?.Invoke();
            }
            catch (Exception e)
            {
                AdminLog.LogError($"GameEventVoidSO {name} " + $"- ex {e.StackTrace}");
            }
        }
    }
}
