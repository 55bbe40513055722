/*
 * Adds random matchmaking to the lobby network. A client's JoinRandomRoom sends a ServerRpc. The
 * server finds that sender's ClientInstance, joins the first room in CreatedRooms that is not full
 * or else creates a new one, and on success starts the game for that client. The lobby also
 * watches client connection state: on any state other than Started, it unloads every loaded scene
 * except the one holding this object. The listener is added in Awake and removed in OnDestroy if
 * the ClientManager still exists.
 */
using FirstGearGames.LobbyAndWorld.Clients;
using FirstGearGames.LobbyAndWorld.Lobbies.JoinCreateRoomCanvases;
using Quarito.LobbyAndWorld.Lobbies;
using FishNet;
using FishNet.Connection;
using FishNet.Managing.Logging;
using FishNet.Object;
using FishNet.Transporting;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoStartLobby : QuaritoLobbyNetwork
{
    /// <summary>
    /// Capacity given to each room this class creates.
    /// </summary>
    [Space(16)][SerializeField]
    private int MaxRoomPlayer = 50;
    
    private const string ROOM_NAME = "Default Quarito";

    public override void Awake()
    {
        base.Awake();
        InstanceFinder.ClientManager.OnClientConnectionState += ClientManager_OnClientConnectionState;
    }
    
    private void OnDestroy()
    {
        if (InstanceFinder.ClientManager == null)
            return;

        InstanceFinder.ClientManager.OnClientConnectionState -= ClientManager_OnClientConnectionState;
    }
    private void ClientManager_OnClientConnectionState(ClientConnectionStateArgs obj)
    {
        // Starting, Stopping and Stopped all fall through to the scene unload below.
        if (obj.ConnectionState == LocalConnectionState.Started)
            return;
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            var scene = SceneManager.GetSceneAt(i);
            // The scene that holds this lobby object is kept, so the lobby survives the cleanup.
            if (scene != gameObject.scene)
                SceneManager.UnloadSceneAsync(scene);
        }
    }
    
    
    [Client]
    public override void JoinRandomRoom()
    {
        CmdJoinRandomRoom();
    }


    /// <summary>
    /// RequireOwnership is false so any client may call this; FishNet fills sender with the calling
    /// connection.
    /// </summary>
    [ServerRpc(RequireOwnership = false)]
    private void CmdJoinRandomRoom(NetworkConnection sender = null)
    {
        // Calls from a connection with no ClientInstance are dropped without a reply.
        if (!FindClientInstance(sender, out ClientInstance ci))
            return;

        bool joinSuccess = false;
        // Rooms are checked in CreatedRooms order, so players fill the earliest open room before a
        // new one is made.
        if (TryGetAvailableRoom(out RoomDetails roomDetails))
        {
            joinSuccess = true;
            OnCmdJoinRoom(roomDetails.Name, roomDetails.Password, ci);
        }
        else
        {
            // Returns false once the room cap is reached, and then the game is not started for
            // this client.
            joinSuccess = CreateNewRandomRoom(sender, ci);
        }

        if (joinSuccess)
            OnCmdStartGame(ci);
    }
    
    [Server(Logging = LoggingType.Off)]
    private bool TryGetAvailableRoom(out RoomDetails roomDetails)
    {
        roomDetails = null;
        foreach (RoomDetails rd in CreatedRooms)
        {
            if (!rd.IsFull)
            {
                roomDetails = rd;
                return true;
            }
        }

        return false;
    }

    [Server(Logging = LoggingType.Off)]
    private bool CreateNewRandomRoom(NetworkConnection conn, ClientInstance ci)
    {
        int roomCount = CreatedRooms.Count;
        // Hard cap of 30 rooms; the 31st request creates nothing.
        if (roomCount >= 30)
            return false;

        // The name comes from the current count, e.g. with 3 rooms the new one is "Default
        // Quarito3".
        string roomName = ROOM_NAME + roomCount;
        // New rooms get an empty password and MaxRoomPlayer as capacity, and the requesting client
        // is passed in as creator.
        OnCmdCreateRoom(roomName, "", false, MaxRoomPlayer, ci);
        return true;
    }
}
