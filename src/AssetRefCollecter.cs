/*
 * Preloads through Addressables the assets whose refs are listed in the inspector, then activates
 * the Quantum object, and releases the load handles when destroyed. Loading happens only when no
 * default Quantum runner exists; otherwise the object is activated at once.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.Serialization;
using UnityEngine.ResourceManagement.AsyncOperations;
using Cysharp.Threading.Tasks;
using UnityEngine.AddressableAssets;
using Photon.Deterministic;
using Quantum;

public class AssetRefCollecter : MonoBehaviour
{
    [SerializeField]
    List<AssetRef> ListGuildID = new List<AssetRef>();
    List<AsyncOperationHandle> listAssetLoadHandle = new List<AsyncOperationHandle>();

    [SerializeField] private GameObject Quantum;

    public bool CollectOnPlay = false;
        
    async void Start(){
        if (QuantumRunner.Default == null)
        {
            List<QTuple<AssetRef, string>> addressableAssets = UnityDB.CollectAddressableAssets();
            List<UniTask> tasks = new List<UniTask>();
            foreach (var (guid, address) in addressableAssets)
            {
                var assetRef = guid;
                var assetPath = address;
                // Only addressable entries whose ref appears in ListGuildID are loaded; every
                // other collected entry is skipped.
                if (ListGuildID.Contains(assetRef))
                {
                    var handle = Addressables.LoadAssetAsync<AssetBase>(assetPath);
                    listAssetLoadHandle.Add(handle);
                    tasks.Add(handle.ToUniTask());
                }
            }
            // Waits for all started loads, so Quantum is activated only after they finish.
            await UniTask.WhenAll(tasks);
        }
        Quantum.SetActive(true);
    }

    private void OnDestroy() {
        foreach (AsyncOperationHandle handle in listAssetLoadHandle)
        {
            if(handle.IsValid())
                Addressables.Release(handle);
        }
    }
}
