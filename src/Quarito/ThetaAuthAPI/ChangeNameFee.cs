using System;

namespace Quarito.ThetaAuthAPI
{
    /// <summary>
    /// What a rename cost. No caller reads a member of it, so it carries none.
    /// </summary>
    [Serializable]
    public struct ChangeNameFee
    {
    }
}
