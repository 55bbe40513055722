/// <summary>
/// Why the game lost its connection, as the lost-connection handling and its analytics report it.
/// </summary>
public enum ConnectionLostCause
{
    NetworkOff,
    DisconnectWebsocket,
    DisconnectPhoton,
    DisconnectFishnet,
    PhotonJoinRoomFailed,
    ApplicationPause
}
