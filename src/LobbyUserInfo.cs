/*
 * Shares a player's user name with clients. On spawn, the server reads the name from the owner
 * connection and sends it through a buffered observers RPC that includes the owner, so clients
 * connecting later also get it. UserName exposes it as an awaitable reactive value.
 */
using System;
using Cysharp.Threading.Tasks;
using FishNet.Object;
using UnityEngine;

public class LobbyUserInfo : NetworkBehaviour
{
    private AsyncReactiveProperty<string> _userName = new AsyncReactiveProperty<string>(string.Empty);
    public AsyncReactiveProperty<string> UserName => _userName;
    private Action<LobbyUserInfo> OnChangeInfo;

    public override void OnStartServer()
    {
        base.OnStartServer();
        RPCSendNameToAllClient(new UserInfo() { UserName = base.Owner.UserName });
    }

    [ObserversRpc(IncludeOwner = true, BufferLast = true)]
    private void RPCSendNameToAllClient(UserInfo info)
    {
        _userName.Value = info.UserName;
        OnChangeInfo?.Invoke(this);
    }

    private void OnDestroy()
    {
        OnChangeInfo = null;
    }
}
