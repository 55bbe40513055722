/*
 * Locally saved choice of minion and cosmetics; it counts as empty when either part is empty.
 */
using System;
using GameFeatures.Common.MinionData;
using UnityEngine;

[Serializable]
public struct MainPlayerLocalDataModel : ICustomDefaultable<MainPlayerLocalDataModel>
{
    public MinionDataModel curUsingMinion;

    public CosmeticData cosmeticUsing;

    public bool IsEmpty()
    {
        return curUsingMinion.IsEmpty() || cosmeticUsing.IsEmpty();
    }

    /// <summary>
    /// Replaces both parts with default instances and returns the updated struct value.
    /// </summary>
    public MainPlayerLocalDataModel SetDefault()
    {
        curUsingMinion = DataCreatorUtils.CreateDefaultInstance<MinionDataModel>();
        cosmeticUsing = DataCreatorUtils.CreateDefaultInstance<CosmeticData>();
        return this;
    }
}
