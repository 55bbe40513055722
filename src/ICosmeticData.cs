using System;

/// <summary>
/// A source of a character's cosmetic ids that tells its listeners when they change.
/// </summary>
public interface ICosmeticData
{
    void AsignOnChangeCallBack(Action<CosmeticData> calback);
}
