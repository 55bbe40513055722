/*
 * When this object is destroyed, it asks the shared cache asset to unload its Addressables.
 */
using UnityEngine;

public class AddressableResourceReleaseHandle : MonoBehaviour
{
    [SerializeField] private AddressableResourceCacheSO _addressableResourceCacheSO;

    private async void OnDestroy()
    {
        await _addressableResourceCacheSO.AddressableResourceCache.UnloadAsyncAllAddressable();
    }
}
