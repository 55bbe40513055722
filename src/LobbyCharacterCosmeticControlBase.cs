/*
 * Base class for per-slot cosmetic controllers. In Awake it finds an ICosmeticData on the same
 * object and registers OnChangeCosmeticData, so the subclass receives each new CosmeticData.
 */
using FishNet.Object;
using UnityEngine;

public abstract class LobbyCharacterCosmeticControlBase : MonoBehaviour
{
    [SerializeField] protected AddressableResourceCacheSO _addressableResourceCacheSO;

    private ICosmeticData _lobbyCharacterCosmeticData;
    protected int _currentCosmeticElementID = int.MaxValue;
    internal abstract void OnChangeCosmeticData(CosmeticData cosmeticData);

    protected virtual void Awake()
    {
        if (_lobbyCharacterCosmeticData == null)
        {
            _lobbyCharacterCosmeticData = GetComponent<ICosmeticData>();
        }
        _lobbyCharacterCosmeticData?.AsignOnChangeCallBack(OnChangeCosmeticData);
    }
}
