/*
 * On Awake, sets the transport's client address to the lobby IP from the HTTP component's
 * settings.
 */
using FishNet.Transporting;
using UnityEngine;
using Quarito.Internal;

public class StressTestConfigTugBoat : MonoBehaviour
{
    [SerializeField]
    private Transport transPort;
    [SerializeField]
    private QuaritoUnityHttp http;
    private void Awake()
    {
        transPort.SetClientAddress(http.GetSetting().IpLobby);
    }
}
