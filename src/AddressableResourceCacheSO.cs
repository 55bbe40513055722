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
            // Built on the first read and kept, so what is loaded through it can be released.
            return _addressableResourceCache ??= new AddressableResourceCache();
        }
    }

}
