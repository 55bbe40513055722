/*
 * Event asset that also holds the cosmetics in use. Each raised change is first written into that
 * data and then passed to the base event. ApplyDataWithoutNotify swaps the data silently.
 * ApplyDataAndNotifyChange swaps it and raises one change per type whose id differs.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[CreateAssetMenu(fileName = "CosmeticUsingDataEventSO", menuName = "Data/CosmeticUsingDataEventSO")]
public class CosmeticUsingDataSO : GameEventChangeCosmeticSO
{
    //state
    private CosmeticData cosmeticUsing;
    
    public CosmeticData CosmeticUsing => cosmeticUsing;

    public void Debug()
    {
        CommonLog.Log(JsonConvert.SerializeObject(CosmeticUsing));
    }

    public override void Raise(ChangeCosmeticArgs item)
    {
        cosmeticUsing.SetCosmeticID(item.cosmeticType, item.newCosmeticId);
        base.Raise(item);
    }

    //binding data
    public void ApplyDataWithoutNotify(CosmeticData data)
    {
        cosmeticUsing = data;
    }

    public void ApplyDataAndNotifyChange(CosmeticData data)
    {
        var oldCosmeticUsing = cosmeticUsing;
        // Assigned before the loop, so listeners of each raised change already read the new data
        // through CosmeticUsing.
        cosmeticUsing = data;
        
        foreach (CosmeticAddInType cosmeticType in Enum.GetValues(typeof(CosmeticAddInType)))
        {
            // Unknown is skipped, so it never produces a change event.
            if (cosmeticType == CosmeticAddInType.Unknown)
                continue;
            
            var oldCosmeticId = oldCosmeticUsing.GetCosmeticID(cosmeticType);
            var newCosmeticId = data.GetCosmeticID(cosmeticType);
            
            if (oldCosmeticId != newCosmeticId)
            {
                Raise(new ChangeCosmeticArgs
                {
                    cosmeticType = cosmeticType,
                    newCosmeticId = newCosmeticId,
                });
            }
        }
    }
}
