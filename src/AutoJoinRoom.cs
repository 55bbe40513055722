/*
 * When the locally owned client starts, this waits until the party service reports that the
 * waiting room is joined, then creates or joins a lobby room named from that room. It also listens
 * for client connection changes. On Stopping or Stopped, a player whose status is Online or
 * FindMatch is force-disconnected, unless the availability handler already reports DISCONNECTED.
 * The listener is removed in OnDestroy.
 */
using FishNet.Connection;
using FishNet.Object;
using FishNet.Transporting;
using UnityEngine;
using Quarito.Internal;
using Quarito.LobbyAndWorld.Lobbies;

public class AutoJoinRoom : NetworkBehaviour
{
    public override void OnStartClient()
    {
        base.OnStartClient();
        // Copies owned by other clients return here, so they neither join a room nor subscribe to
        // connection changes.
        if (!Owner.IsLocalClient)
            return;
        JoinWaitingRoom();
        
        ClientManager.OnClientConnectionState += Transport_OnClientConnectionState;
    }

    private void Transport_OnClientConnectionState(ClientConnectionStateArgs args)
    {
        var state = args.ConnectionState;
        var pState = PlayerDataAsset.MainPlayerStatus;

        CommonLog.Log($"Transport_OnClientConnectionState - {state} - player status = {pState}");

        if (state == LocalConnectionState.Stopped || state == LocalConnectionState.Stopping)
        {
            // A disconnect the handler has already recorded does not lead to a second
            // ForceDisconnect call.
            if (NetworkAvailabilityHandler.Instance.NetworkState == NetworkAvailabilityHandler.NetworkStateEnum.DISCONNECTED)
                return;

            if (pState == PlayerStatus.Online || pState == PlayerStatus.FindMatch)
            {
                NetworkAvailabilityHandler.Instance.ForceDisconnect();
            }
        }
    }

    [ContextMenu("FishnetDisconnect")]
    public void FishnetDisconnect()
    {
        ClientManager.StopConnection();
    }

    /// <summary>
    /// async void with no timeout: if IsJoinWaitingRoom never becomes true, the room is never
    /// joined and nothing reports it.
    /// </summary>
    private async void JoinWaitingRoom()
    {
        var partyService = MonoSingleton<PartyService>.Instance;

        // just wait join waiting room finish
        await Cysharp.Threading.Tasks.UniTask.WaitUntil(() => partyService.IsJoinWaitingRoom);

        
        CommonLog.Log("JoinWaitingRoom - " + MonoSingleton<PartyService>.Instance.IsJoinWaitingRoom);
        // The room name is the fixed prefix joined directly to the pretty waiting-room name, with
        // no separator.
        QuaritoLobbyNetwork.CreateOrJoinRoom("ThetanRival" + MonoSingleton<PartyService>.Instance.CurrentRoomWaitingNamePretty, "",
            false, 100);
    }

    private void OnDestroy()
    {
        ClientManager.OnClientConnectionState -= Transport_OnClientConnectionState;
    }
}
