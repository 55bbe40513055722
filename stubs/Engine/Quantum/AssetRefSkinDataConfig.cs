// Stand-in for Quantum's generated AssetRefSkinDataConfig (the game's Quantum simulation code): the
// serializable reference from a skin entry (and a player's RuntimePlayerDataComp) to its
// SkinDataConfig simulation asset; the default Id is no skin.
using System;
using Newtonsoft.Json;

namespace Quantum
{
    [Serializable, JsonObject(MemberSerialization.Fields)]
    public struct AssetRefSkinDataConfig
    {
        public AssetGuid Id;
    }
}
