/*
 * Abstract MonoBehaviour base that holds a character's current cosmetic data and forwards glow and
 * footprint ID changes from the NewAdminManager singleton into it. Start subscribes and OnDestroy
 * unsubscribes, each only if the singleton is alive at that moment. The base ChangeCosmetic only
 * writes the new ID into cosmeticUsingData. It does not invoke the callbacks registered through
 * AsignOnChangeCallBack.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.AddressableAssets;

public abstract class CosmeticCharacterUsingContainer : MonoBehaviour, ICosmeticData
{
    protected CosmeticData cosmeticUsingData;
    protected System.Action<CosmeticData> onChangeCosmetic;
    
    private void Start()
    {
        if (MonoSingleton<NewAdminManager>.IsAlive)
        {
            MonoSingleton<NewAdminManager>.Instance.OnChangeFootprintID += OnChangeFootPrintId;
            MonoSingleton<NewAdminManager>.Instance.OnChangeGlowID += OnChangeGlowId;
        }
    }

    private void OnDestroy()
    {
        if (MonoSingleton<NewAdminManager>.IsAlive)
        {
            MonoSingleton<NewAdminManager>.Instance.OnChangeFootprintID -= OnChangeFootPrintId;
            MonoSingleton<NewAdminManager>.Instance.OnChangeGlowID -= OnChangeGlowId;
        }
    }

    private void OnChangeGlowId(int newId)
    {
        ChangeCosmetic(CosmeticAddInType.GlowCosmetic, newId);
    }
    private void OnChangeFootPrintId(int newId)
    {
        ChangeCosmetic(CosmeticAddInType.FootprintCometic, newId);
    }

    public virtual void ChangeCosmetic(CosmeticAddInType cosmeticType, int newCosmeticId)
    {
        cosmeticUsingData.SetCosmeticID(cosmeticType, newCosmeticId);
    }
    
    public void AsignOnChangeCallBack(System.Action<CosmeticData> calback)
    {
        onChangeCosmetic += calback;
    }
}
