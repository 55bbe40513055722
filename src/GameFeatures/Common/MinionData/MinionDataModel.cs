using System;
using Newtonsoft.Json;

namespace GameFeatures.Common.MinionData
{
    /// <summary>
    /// One hero the player owns, as the server sends it. skinInfo is the local skin data the client
    /// fills from its skin config; it is never sent.
    /// </summary>
    [Serializable]
    public struct MinionDataModel : ICustomDefaultable<MinionDataModel>
    {
        [JsonProperty("id")] public string Id;
        [JsonProperty("skinId")] public int SkinId;
        /// <summary>
        /// Empty for a hero that is not an NFT.
        /// </summary>
        [JsonProperty("nftId")] public string NFTId;
        [JsonProperty("level")] public int Level;
        [JsonProperty("skinRarity")] public SkinRarity SkinRarity;
        /// <summary>
        /// The cosmetic in each add-in slot (-1 when empty); SkinID is the hero's skin.
        /// </summary>
        [JsonProperty("cosmeticUsing")] public CosmeticData CosmeticUsing;
        /// <summary>
        /// Battles played that counted toward the cap, out of MaxBattleCap.
        /// </summary>
        [JsonProperty("battleCap")] public int CurrencBattleCap;
        [JsonProperty("maxBattleCap")] public int MaxBattleCap;
        [JsonIgnore] public SkinInfo skinInfo;

        /// <summary>
        /// A hero without an id is no hero.
        /// </summary>
        public bool IsEmpty() => string.IsNullOrEmpty(Id);

        public MinionDataModel SetDefault()
        {
            Id = string.Empty;
            SkinId = 0;
            NFTId = string.Empty;
            Level = 0;
            SkinRarity = SkinRarity.NONE;
            CosmeticUsing = DataCreatorUtils.CreateDefaultInstance<CosmeticData>();
            CurrencBattleCap = 0;
            MaxBattleCap = 0;
            skinInfo = DataCreatorUtils.CreateDefaultInstance<SkinInfo>();
            return this;
        }

        /// <summary>
        /// False when the slot of that type holds no cosmetic.
        /// </summary>
        public bool TryGetCosmeticUsingId(CosmeticAddInType cosmeticType, out int cosmeticId)
        {
            cosmeticId = CosmeticUsing.GetCosmeticID(cosmeticType);
            return cosmeticId > 0;
        }
    }
}
