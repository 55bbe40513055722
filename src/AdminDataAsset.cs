/*
 * Stores a persisted flag and counter in a local data asset. While the flag is on, each battle-end
 * reward call increments the counter and saves it. Setting the flag also saves at once.
 */
using System;
using UnityEngine;


[CreateAssetMenu(fileName = "AdminDataAsset", menuName = "Data/AdminDataAsset")]
public class AdminDataAsset : LocalData<AdminDataModel>
{
    public bool IsFakeBattleCount => dataModel.isFakeBattleCount;
    public int FakeBattleCount => dataModel.fakeBattleCount;
    public void SetIsFakeBattleCount(bool value)
    {
        dataModel.isFakeBattleCount = value;
        SaveDataLocal();
    }

    public void OnApplyBattleEndReward()
    {
        if (dataModel.isFakeBattleCount)
        {
            dataModel.fakeBattleCount++;
            SaveDataLocal();
        }
    }
}

[Serializable]
public struct AdminDataModel : ICustomDefaultable<AdminDataModel>
{
   public bool isFakeBattleCount;
   public int fakeBattleCount;
   public bool IsEmpty()
    {
        return false;
    }

    /// <summary>
    /// Only the flag is reset; fakeBattleCount keeps whatever value the struct already held.
    /// </summary>
    public AdminDataModel SetDefault()
    {
        isFakeBattleCount = false;
        return this;
    }
}
