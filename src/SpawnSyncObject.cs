using FishNet;
using FishNet.Connection;
using FishNet.Object;
using UnityEngine;

public class SpawnSyncObject : MonoBehaviour
{
    [SerializeField] private NetworkObject _nObject;

    [Server]
    private void Start()
    {
        if (!_nObject)
        {
            _nObject = GetComponent<NetworkObject>();
        }
        //Conn parameter: null is reserved for objects which want to be owned at runtime by catching the OnChangeNetActive event.
        InstanceFinder.NetworkManager.ServerManager.Spawn(gameObject, null);
    }

    private void OnValidate()
    {
        if (!_nObject)
        {
            _nObject = GetComponent<NetworkObject>();
        }
    }
}
