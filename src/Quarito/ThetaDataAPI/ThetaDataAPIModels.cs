/*
 * Payload structs and enums for the game data service: admin requests for items, trophies and
 * match info, arena settings, version checks, ranking rewards, cosmetic profiles and tutorial
 * battle setup. JsonProperty attributes fix the JSON key where shown; for example,
 * AdminAddItemInventoryRequest.items travels as inventories.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using Quarito.Http;

namespace Quarito.ThetaDataAPI
{
    /// <summary>
    /// Admin request that grants inventory items to the user given by userId.
    /// </summary>
    [Serializable]
    public struct AdminAddItemInventoryRequest
    {
        [JsonProperty("userId")] public string userId;

        /// <summary>
        /// Serialized under the JSON key inventories, not items, so raw JSON must use that name.
        /// </summary>
        [JsonProperty("inventories")] public List<AdminAddItemModel> items;
    }

    [Serializable]
    public struct AdminAddItemModel
    {
        [JsonProperty("kind")] public int kind;
        [JsonProperty("type")] public int type;
        [JsonProperty("amount")] public int amount;
    }

    [Serializable]
    public struct AdminAddTrophyRequest
    {
        public string userId;
        public int trophy;
    }

    public struct AdminSetMatchInfoRequest
    {
        public string userId;
        public int battle; //num battle
        public int trophySearch; //trophy search to battle
        
    } 

    [Serializable]
    public struct ArenaConfig
    {
        public int milestones;
        public string name;
        public int numDivisions;
        public int trophyPerMilestone;
    }

    /// <summary>
    /// Stored as sbyte; NONE is -1, then TUTORIAL takes 0 and each later member is one higher, so
    /// SUPER_CHAMPION is 10.
    /// </summary>
    [Serializable]
    public enum ArenaType : sbyte
    {
        NONE = -1,
        TUTORIAL,
        RECRUIT,
        PRIVATE,
        BRONZE,
        SILVER,
        GOLDEN,
        PLATINUM,
        DIAMOND,
        MASTER,
        CHAMPION,
        SUPER_CHAMPION,
    }
    
    [Serializable]
    public struct CheckVersionRequest
    {
        public string v;
    }

    /// <summary>
    /// Server reply to a version check: the version strings it supports and its maintenance state.
    /// </summary>
    [Serializable]
    public struct CheckVersionResponse
    {
        public string[] supportedVersions;
        public MaintenanceInfo maintenance;
    }
    
    [Serializable]
    public struct ClaimRankingRewardRequestModel
    {
        public int rewardId;
    }
    
    /// <summary>
    /// Cosmetic ids a tutorial bot wears, one int per slot; it is read through
    /// TutorialBotInfo.cosmeticUsingInfo.
    /// </summary>
    [Serializable]
    public struct CosmeticBotUsingInfo
    {
        [JsonProperty("dance")] public int dance;

        [JsonProperty("backBling")] public int backBling;

        [JsonProperty("flyCraft")] public int flyCraft;

        [JsonProperty("footprint")] public int footprint;

        [JsonProperty("glow")] public int glow;
    }
    
    [Serializable]
    public struct CosmeticProfileData
    {
        public int typeId;
        public CosmeticProfileStatus status;
    }

    /// <summary>
    /// Values jump from Available at 3 to Selling at 20, and no member is 0, so a default
    /// CosmeticProfileData.status matches none of them.
    /// </summary>
    [Serializable]
    public enum CosmeticProfileStatus
    {
        Free = 1,
        Minting = 2,
        Available = 3,
        Selling = 20
    }

    [Serializable]
    public enum CosmeticProfileType
    {
        Avatar = 1,
        AvatarFrame = 2,
        Emote = 3,
        SpaceShip = 4
    }
    
    
    [Serializable]
    public struct GetCosmeticProfileConfigRequestModel
    {
        public int v;
    }
    
    [Serializable]
    public struct GetUserCosmeticProfileItemsRequestModel
    {
        public bool full;
    }
    
    /// <summary>
    /// Carried in CheckVersionResponse.maintenance; findMatch is its only flag.
    /// </summary>
    [Serializable]
    public struct MaintenanceInfo
    {
        public bool findMatch;
    }

    [Serializable]
    public struct RankingRewardConfigRequestModel
    {
        public string version;
    }
    
    /// <summary>
    /// Stored as sbyte with NONE at -1 and the other members from 0 to 4, so a default value of 0
    /// reads as MINION_ITEM, not NONE.
    /// </summary>
    [Serializable]
    public enum SystemRewardType : sbyte
    {
        NONE = -1,
        MINION_ITEM = 0,
        CURRENCY_ITEM = 1,
        COSMETIC_PROFILE_ITEM = 2,
        COSMETIC_ADD_IN_ITEM = 3,
        BOX_ITEM = 4,
    }
    
    /// <summary>
    /// Pairs a version number with the tutorial settings held in TutorialInfo.
    /// </summary>
    [Serializable]
    public struct TutorialBattle
    {
        [JsonProperty("version")] public int version;
        [JsonProperty("tutorialInfo")] public TutorialInfo tutorialInfo;
    }

    /// <summary>
    /// One map choice for a tutorial battle: a map id and its difficulty.
    /// </summary>
    [Serializable]
    public struct TutorialBattleInfo
    {
        [JsonProperty("mapId")] public int mapId;

        [JsonProperty("mapDifficulty")] public int mapDifficulty;
    }

    [Serializable]
    public struct TutorialBotInfo
    {
        [JsonProperty("userName")] public string userName;

        [JsonProperty("skinId")] public int skinId;

        [JsonProperty("cosmeticUsingInfo")] public CosmeticBotUsingInfo cosmeticUsingInfo;

        [JsonProperty("heroLevel")] public int heroLevel;
    }

    [Serializable]
    public struct TutorialInfo
    {
        [JsonProperty("listMaxPlayerPerRound")]
        public List<int> listMaxPlayerPerRound;

        /// <summary>
        /// A list of lists: each inner list holds TutorialBattleInfo entries, each of which pairs a
        /// map id with a difficulty.
        /// </summary>
        [JsonProperty("listArrMapId")]
        public List<List<TutorialBattleInfo>> listArrMapId;

        /// <summary>
        /// Battle counts and bot amounts come in pairs, one field for the first tutorial and one
        /// for the second.
        /// </summary>
        [JsonProperty("tutorial1BattleCount")] public int tutorial1BattleCount;

        [JsonProperty("tutorial2BattleCount")] public int tutorial2BattleCount;

        [JsonProperty("tutorial1BotAmount")] public int tutorial1BotAmount;

        [JsonProperty("tutorial2BotAmount")] public int tutorial2BotAmount;

        /// <summary>
        /// Bot profiles giving each bot's name, skin id, worn cosmetics and hero level.
        /// </summary>
        [JsonProperty("listTutorialBotInfo")] public List<TutorialBotInfo> listTutorialBotInfo;

        [JsonProperty("isTutorialWithBot")] public bool isTutorialWithBot;
    }

    
}
