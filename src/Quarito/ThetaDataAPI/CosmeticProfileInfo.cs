/*
 * Describes one cosmetic type as the server defines it. IsEmpty checks only name, so a SetDefault
 * instance, with an empty name and Normal rarity, reports empty.
 */
using Newtonsoft.Json;
using System;

namespace Quarito.ThetaDataAPI
{
    [Serializable]
    public struct CosmeticProfileInfo : ICustomDefaultable<CosmeticProfileInfo>
    {
        public int typeId;
        public CosmeticRarity rarity;
        public string name;
        public bool isInitial;
        public bool IsEmpty() => string.IsNullOrEmpty(name);

        public CosmeticProfileInfo SetDefault()
        {
            typeId = 0;
            rarity = CosmeticRarity.Normal;
            name = string.Empty;
            isInitial = false;
            return this;
        }
    }
}
