using UnityEngine;
using UnityEngine.AddressableAssets;

[CreateAssetMenu(fileName = "AddressableResourceCacheSO", menuName = "ScriptableObject/AddressableResourceCacheSO")]
public class AddressableResourceCacheSO : ScriptableObject
{
    protected AddressableResourceCache _addressableResourceCache;

    public AddressableResourceCache AddressableResourceCache
    {
        get
        {
            // When the field is null, each read builds a new cache that is not stored.
            return _addressableResourceCache != null ? _addressableResourceCache : new AddressableResourceCache();
        }
    }

}
