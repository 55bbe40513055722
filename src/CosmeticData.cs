/*
 * Holds one character's chosen cosmetic ID for each add-in slot, and maps a CosmeticAddInType to
 * the matching field for reads and writes. SetDefault marks every slot except the skin as -1, and
 * IsEmpty tests for exactly that marker. UpdateCosmeticData applies a lobby item: for the five
 * add-in types it stores the value that LobbyCosmeticIdEncrypter.Decrypt returns, and for any
 * other type it stores the raw ID.
 */
using System;
using UnityEngine;

[Serializable]
public struct CosmeticData : ICustomDefaultable<CosmeticData>
{
    public int SkinID;
    public int GlowID;
    public int FootprintID;
    public int DanceID;
    public int BackBlingID;
    public int FlyCraftID;
    /// <summary>
    /// Any type not listed, the skin type included, falls through to SkinID; for example,
    /// GlowCosmetic returns GlowID.
    /// </summary>
    public int GetCosmeticID(CosmeticAddInType type)
    {
        return
            type switch
            {
                CosmeticAddInType.BackBlingCosmetic => BackBlingID,
                CosmeticAddInType.FlyCosmetic => FlyCraftID,
                CosmeticAddInType.DanceCosmetic => DanceID,
                CosmeticAddInType.FootprintCometic => FootprintID,
                CosmeticAddInType.GlowCosmetic => GlowID,
                _ => SkinID,
            };
    }

    /// <summary>
    /// True only when all five add-in slots hold -1, the marker that SetDefault writes; SkinID
    /// plays no part in the test.
    /// </summary>
    public bool IsEmpty()
    {
        return GlowID == -1
            && FootprintID == -1
            && DanceID == -1
            && BackBlingID == -1
            && FlyCraftID == -1;
    }

    /// <summary>
    /// Mirrors GetCosmeticID: each listed type writes its own field, and every other type writes
    /// SkinID.
    /// </summary>
    public void SetCosmeticID(CosmeticAddInType type, int newCosmeticId)
    {
        switch (type)
        {
            case CosmeticAddInType.BackBlingCosmetic:
                BackBlingID = newCosmeticId;
                break;
            case CosmeticAddInType.FlyCosmetic:
                FlyCraftID = newCosmeticId;
                break;
            case CosmeticAddInType.DanceCosmetic:
                DanceID = newCosmeticId;
                break;
            case CosmeticAddInType.FootprintCometic:
                FootprintID = newCosmeticId;
                break;
            case CosmeticAddInType.GlowCosmetic:
                GlowID = newCosmeticId;
                break;
            default:
                SkinID = newCosmeticId;
                break;
        }
    }

    /// <summary>
    /// Because this is a struct, returning this hands back a copy of the updated value; SkinID
    /// keeps whatever it held before.
    /// </summary>
    public CosmeticData SetDefault()
    {
        GlowID = -1;
        FootprintID = -1;
        DanceID = -1;
        BackBlingID = -1;
        FlyCraftID = -1;
        return this;
    }

    /// <summary>
    /// Decrypt is called for every item, but only the five add-in types store its result; any other
    /// type, which SetCosmeticID stores as SkinID, keeps item.CosmeticID unchanged.
    /// </summary>
    public void UpdateCosmeticData(LobbyCosmeticDataItem item)
    {
        var realID = LobbyCosmeticIdEncrypter.Decrypt(item.Type, item.CosmeticID);
        switch (item.Type)
        {
            case CosmeticAddInType.GlowCosmetic:
            case CosmeticAddInType.DanceCosmetic:
            case CosmeticAddInType.FootprintCometic:
            case CosmeticAddInType.BackBlingCosmetic:
            case CosmeticAddInType.FlyCosmetic:
                SetCosmeticID(item.Type, realID);
                break;
            default:
                SetCosmeticID(item.Type, item.CosmeticID);
                break;
        }
    }

    public override string ToString()
    {
        return $"GlowID: {GlowID}, FootprintID: {FootprintID},DanceID: {DanceID},BackBlingID: {BackBlingID},FlyCraftID: {FlyCraftID},SkinID: {SkinID}";
    }

}
