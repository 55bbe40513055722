/*
 * Pairs a user's cosmetic item id with its CosmeticProfileData. IsEmpty checks only the id, and
 * IsNFT is true for every status other than Free.
 */
using System;

namespace Quarito.ThetaDataAPI
{
    [Serializable]
    public struct CosmeticProfileItem : ICustomDefaultable<CosmeticProfileItem>
    {
        public string id;
        public CosmeticProfileData cosmeticProfileInfo;

        public CosmeticProfileItem SetDefault()
        {
            cosmeticProfileInfo = new CosmeticProfileData()
            {
                typeId = 0
            };
            id = string.Empty;
            return this;
        }

        public bool IsEmpty() => string.IsNullOrEmpty(id);
        public bool IsNFT() => cosmeticProfileInfo.status != CosmeticProfileStatus.Free;
    }
}
