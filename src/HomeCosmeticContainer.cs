/*
 * Collects callbacks for cosmetic changes and, in Start, sends them the main player's cosmetic in
 * use; callbacks added after Start get nothing from it.
 */
using System;
using UnityEngine;

public class HomeCosmeticContainer : MonoBehaviour, ICosmeticData
{
    [SerializeField]
    PlayerDataAsset _mainPlayerDataAsset;

    Action<CosmeticData> onChangeCosmeticData;

    public void AsignOnChangeCallBack(Action<CosmeticData> callback)
    {
        onChangeCosmeticData += callback;
    }

    private void Start()
    {
        onChangeCosmeticData?.Invoke(_mainPlayerDataAsset.CosmeticUsing);
    }
}
