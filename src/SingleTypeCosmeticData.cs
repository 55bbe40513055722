/*
 * Holds cosmetic data for a single type: SetData resets the data, sets one cosmetic id and passes
 * the result to every registered callback.
 */
using System;
using UnityEngine;

class SingleTypeCosmeticData : MonoBehaviour, ICosmeticData
{
    private Action<CosmeticData> changeCosmeticDataCallback;
    private CosmeticData cosmeticData;


    public void SetData(CosmeticAddInType cosmeticType, int newCosmeticId)
    {
        // Resetting first clears ids from earlier calls, so the data passed on holds only the type
        // just set.
        cosmeticData.SetDefault();
        cosmeticData.SetCosmeticID(cosmeticType, newCosmeticId);
        changeCosmeticDataCallback?.Invoke(cosmeticData);
    }

    public void AsignOnChangeCallBack(Action<CosmeticData> calback)
    {
        // Uses +=, so registering the same callback twice makes it run twice per SetData.
        changeCosmeticDataCallback += calback;
    }
}
