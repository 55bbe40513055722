/*
 * Logs an error when the client loses its lobby server connection. This happens when the
 * connection state goes to stopping or stopped. If IsDisconnectTimeOut is set, it also happens
 * when no packet has arrived within the transport's client timeout.
 */
using FishNet;
using FishNet.Managing;
using FishNet.Managing.Timing;
using FishNet.Transporting;
using UnityEngine;

public class LobbyConnectionCheck : MonoBehaviour
{
    [Header("Disconnect after time can't pong to server")]
    public bool IsDisconnectTimeOut;
    [SerializeField] const int frameInterval = 10;
    private float _timeOut;

    void Start()
    {
        InstanceFinder.ClientManager.OnClientConnectionState += ClientManager_OnClientConnectionState;
        // Read once at start; Update compares it with the gap between tick-converted times.
        _timeOut = InstanceFinder.TransportManager.Transport.GetTimeout(false);
    }

    void Update()
    {
        if (!IsDisconnectTimeOut)
        {
            return;
        }
        // Limits the check to every 10th frame.
        if (Time.frameCount % frameInterval != 0)
        {
            return;
        }
        if (InstanceFinder.TimeManager == null)
        {
            return;
        }
        double lastReceived = (InstanceFinder.TimeManager.TicksToTime(TickType.LastPacketTick));
        double now = InstanceFinder.TimeManager.TicksToTime(TickType.Tick);
        // Elapsed time since the last received packet; this only logs and does not disconnect.
        if (now - lastReceived >= _timeOut)
        {
            Debug.LogError("Disconnect From Lobby Server ");
        }
    }

    //just to print out some debug, not necessary to the client connection
    private void ClientManager_OnClientConnectionState(ClientConnectionStateArgs obj)
    {
        var localState = obj.ConnectionState;
        if (localState == LocalConnectionState.Stopping || localState == LocalConnectionState.Stopped)
        {
            Debug.LogError("Disconnect From Lobby Server ");
        }
    }

    void OnDestroy()
    {
        InstanceFinder.ClientManager.OnClientConnectionState -= ClientManager_OnClientConnectionState;
    }

}
