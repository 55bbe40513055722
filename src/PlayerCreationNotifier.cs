/*
 * Announces the local player's spawned object on the client. When the owner is the local client,
 * it passes this transform to the static localPlayerCreatedNotifier, sets the lobby-ready flag and
 * raises the local-instance event. The flag is cleared on client stop or destroy. The static
 * delegate is cleared on application quit.
 */
using System;
using FishNet.Connection;
using FishNet.Object;
using UnityEngine;

public class PlayerCreationNotifier : NetworkBehaviour
{
    public static Action<Transform> localPlayerCreatedNotifier;
    [SerializeField] private BoolComp _lobbyLocalReady;
    [SerializeField] private GameEventVoidSO _lobbyLocalInstance;
    public override void OnStartClient()
    {
        base.OnStartClient();
        if (!base.Owner.IsLocalClient)
        {
            return;
        }
        localPlayerCreatedNotifier?.Invoke(this.transform);

        _lobbyLocalReady?.SetValue(true);
        _lobbyLocalInstance?.Raise();
    }

    public override void OnStopClient()
    {
        base.OnStopClient();
        if (base.Owner.IsLocalClient)
        {
            _lobbyLocalReady?.SetValue(false);
        }
    }

    public void OnDestroy()
    {
        // Owner is null-checked because destruction can happen without an owner assigned.
        if (base.Owner != null && base.Owner.IsLocalClient)
        {
            _lobbyLocalReady?.SetValue(false);
        }
    }

    void OnApplicationQuit()
    {
        localPlayerCreatedNotifier = null;
    }
}
