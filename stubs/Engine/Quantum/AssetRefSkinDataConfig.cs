// Stand-in for Quantum's generated AssetRefSkinDataConfig (the game's Quantum simulation code): the
// serializable reference from a skin entry to its SkinDataConfig simulation asset. The skin config
// only holds it; nothing here reads it.
using System;

namespace Quantum
{
    [Serializable]
    public struct AssetRefSkinDataConfig
    {
    }
}
