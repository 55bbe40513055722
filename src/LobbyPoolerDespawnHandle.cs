/*
 * Passes a client stop on to child components that implement IPoolerNetWorkBehaviour. The list is
 * rebuilt from the children only in OnValidate, so children added at runtime are not included.
 */
using System.Collections.Generic;
using FishNet.Object;
using UnityEngine;

public class LobbyPoolerDespawnHandle : NetworkBehaviour
{
    [SerializeField]
    private List<MonoBehaviour> listCallBackItem = new List<MonoBehaviour>();

    public override void OnStopClient()
    {
        base.OnStopClient();

        foreach (var VARIABLE in listCallBackItem)
        {
            // The type check also skips null entries and entries that no longer implement the
            // interface.
            if (VARIABLE is IPoolerNetWorkBehaviour poolerNetWorkBehaviour)
            {
                poolerNetWorkBehaviour.OnNetWorkBehaviourDespawn();
            }
        }
    }

    protected override void OnValidate()
    {
        base.OnValidate();
        
        listCallBackItem.Clear();
        foreach (var VARIABLE in GetComponentsInChildren<IPoolerNetWorkBehaviour>())
        {
            // An implementation that is not a MonoBehaviour becomes null here and is skipped later
            // by the type check.
            listCallBackItem.Add(VARIABLE as MonoBehaviour);
        }
    }
}
