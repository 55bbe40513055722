using UnityEngine;

/// <summary>
/// Chịu trách nhiệm quản lí việc thay đổi cosmetic cho hero
/// Cơ chế giống EventBus.
/// Khi hero thay đổi cosmetic, nó sẽ publish event cho các subscriber là các hero muốn thay đổi theo.
/// </summary>
public class EquipCosmeticContainer : MonoBehaviour, ICosmeticData
{
    /// <summary>
    /// All containers sharing this asset see the same CosmeticUsing data, so a change raised by one
    /// reaches every subscriber.
    /// </summary>
    [SerializeField] private CosmeticUsingDataSO currentCosmeticUsingSO;
    private System.Action<CosmeticData> onChangeCosmeticData;

    private void Awake()
    {
        // Registered in Awake so the handler is in place before any Start raises an event.
        currentCosmeticUsingSO.RegisterEvent(HandleExternalCallChangeCosmetic);
    }

    private void Start()
    {
        // Pushes the current data once at Start so callbacks added in Awake receive the initial
        // state without waiting for a change.
        onChangeCosmeticData?.Invoke(currentCosmeticUsingSO.CosmeticUsing);
    }

    private void OnDestroy()
    {
        currentCosmeticUsingSO.UnRegisterEvent(HandleExternalCallChangeCosmetic);
    }

    /// <summary>
    /// Does not change data locally; it goes through the shared asset, which then calls
    /// HandleExternalCallChangeCosmetic on every registered container.
    /// </summary>
    public void ChangeCosmetic(CosmeticAddInType cosmeticType, int newCosmeticId)
    {
        currentCosmeticUsingSO.Raise(new ChangeCosmeticArgs()
        {
            cosmeticType = cosmeticType,
            newCosmeticId = newCosmeticId
        });
    }
    
    /// <summary>
    /// Ignores the event payload and forwards the asset's whole current CosmeticUsing value.
    /// </summary>
    public void HandleExternalCallChangeCosmetic(ChangeCosmeticArgs eventData)
    {
        onChangeCosmeticData?.Invoke(currentCosmeticUsingSO.CosmeticUsing);
    }
    
    public void AsignOnChangeCallBack(System.Action<CosmeticData> calback)
    {
        onChangeCosmeticData += calback;
    }
}
