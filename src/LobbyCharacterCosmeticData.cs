/*
 * Keeps a networked character's CosmeticData in step between server and clients, and notifies
 * registered listeners on each change. The server builds the data from the owner's selected minion
 * in the user service, both on start and when the owning client asks. It then sends the data to
 * observers through a buffered RPC, so clients that join later get the last value. The owner's own
 * client also applies the changed item locally with UpdateCosmeticData, without waiting for the
 * round trip.
 */
using System;
using FishNet.Connection;
using FishNet.Managing.Logging;
using FishNet.Object;
using FishNet.Object.Synchronizing;
using Services;
using UnityEngine;

public class LobbyCharacterCosmeticData : NetworkBehaviour, ICosmeticData
{
    [SerializeField] private CosmeticData _cosmeticData;

    [SerializeField] private PlayerDataAsset _playerData;

    private Action<CosmeticData> OnCosmeticDataChange;

    [Server(Logging = LoggingType.Off)]
    public override void OnStartServer()
    {
        if (!IsServer) return;
        base.OnStartServer();
        UpdateCosmeticClient();
    }

    public void AsignOnChangeCallBack(Action<CosmeticData> calback)
    {
        OnCosmeticDataChange += calback;
    }

    /// <summary>
    /// May be called on any client: only the owner sends the request, and if the owner is the local
    /// client the item is applied at once.
    /// </summary>
    public void OnCosmeticChange(LobbyCosmeticDataItem dataItem)
    {
        OnCosmeticChange();
        if (Owner.IsLocalClient)
        {
            OnLocalCosemticChange(dataItem);
        }
    }

    [Client(Logging = LoggingType.Off, RequireOwnership = true)]
    public void OnCosmeticChange()
    {
        if (!base.IsOwner) return;
        RequestNewCosmeticDataRPC();
    }

    [ServerRpc(RequireOwnership = true)]
    private void RequestNewCosmeticDataRPC()
    {
        UpdateCosmeticClient();
    }

    [Server(Logging = LoggingType.Off)]
    private void UpdateCosmeticClient()
    {
        if (!IsServer) return;
        var item = ThetanRivalsService.Instance.GetUserSelectedMinion(Owner.UserId);
        // Each add-in ID is read from the minion's AddIns, keyed by the add-in type that matches
        // the slot, and cast to int.
        _cosmeticData = new CosmeticData
        {
            SkinID = item.Skin,
            GlowID = (int)item.AddIns[AddInType.GetAddInType(CosmeticAddInType.GlowCosmetic)],
            FootprintID = (int)item.AddIns[AddInType.GetAddInType(CosmeticAddInType.FootprintCometic)],
            DanceID = (int)item.AddIns[AddInType.GetAddInType(CosmeticAddInType.DanceCosmetic)],
            BackBlingID = (int)item.AddIns[AddInType.GetAddInType(CosmeticAddInType.BackBlingCosmetic)],
            FlyCraftID = (int)item.AddIns[AddInType.GetAddInType(CosmeticAddInType.FlyCosmetic)]
        };
        ClientCosmeticDataRPC(_cosmeticData);
    }

    /// <summary>
    /// BufferLast keeps only the newest call for observers that join later, so they receive the
    /// current data once.
    /// </summary>
    [ObserversRpc(BufferLast = true)]
    private void ClientCosmeticDataRPC(CosmeticData cosmeticData)
    {
        _cosmeticData = cosmeticData;
        OnCosmeticDataChange?.Invoke(cosmeticData);
    }

    [Client(Logging = LoggingType.Off)]
    private void OnLocalCosemticChange(LobbyCosmeticDataItem dataItem)
    {
        if (!IsClient) return;
        _cosmeticData.UpdateCosmeticData(dataItem);
        OnCosmeticDataChange?.Invoke(_cosmeticData);
    }
}
