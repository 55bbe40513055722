// Stand-in game server (not the real backend): the data file's shape, the players' records and the bodies on the wire.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    /// <summary>The game's inventory kinds as numbers on the wire (the client's InventoryItemType).</summary>
    public static class Kind
    {
        public const int Default = -1, Minion = 0, Currency = 1, CosmeticProfile = 2, CosmeticAddIn = 3, Box = 4;
    }

    /// <summary>Everything the data file seeds: secrets, catalogues and configs, the players.</summary>
    public class GameData
    {
        public string secret;
        public long accessLifetime;
        public long refreshLifetime;
        public string adminToken;
        public string analyticsKey;
        public int seed;
        public VersionInfo version;
        public JObject remoteConfig;
        public JObject tutorialBattle;
        public MinionCatalogue minionConfigs;
        public List<AddInSlot> addInSlots;
        public int evolveCurrency;
        public int newMinionBattleCap;
        public InventoryCatalogue inventoryConfigs;
        public ProfileCosmeticCatalogue cosmeticProfileConfig;
        public RankingCatalogue rankingRewardConfigs;
        public List<BoxConfig> boxes;
        public Dictionary<int, int> trophyByRank;
        public Dictionary<int, int> expByRank;
        public MatchMakingConfig matchMaking;
        public Player starter;
        public List<Player> players;
    }

    public class VersionInfo
    {
        public string[] supportedVersions;
        public Maintenance maintenance = new Maintenance();
    }

    public class Maintenance
    {
        public bool findMatch;
    }

    public class MinionCatalogue
    {
        public string version;
        public List<HeroConfig> minions;
        public EvolveConfig evolveConfig;
        public int maxLevel;
    }

    public class HeroConfig
    {
        public int type;
        public string name;
        public int rarity;
        public List<SkinConfig> skins;
    }

    public class SkinConfig
    {
        public int id;
        public string name;
        public int uniformId;
        public int rarity;
    }

    public class EvolveConfig
    {
        public List<EvolveRarityConfig> listConfig;
    }

    public class EvolveRarityConfig
    {
        public int rarity;
        public int startCost;
        public int intervalCost;
    }

    /// <summary>An add-in cosmetic slot: ids idBase*1,000,000+n go in it, at exactly heroLevelRequired.</summary>
    public class AddInSlot
    {
        public int idBase;
        public string slot;
        public int heroLevelRequired;
    }

    public class InventoryCatalogue
    {
        public string version;
        public List<InventoryConfig> inventories;
    }

    public class InventoryConfig
    {
        public int kind;
        public int type;
        public string name;
        public JObject extras = new JObject();
    }

    public class ProfileCosmeticCatalogue
    {
        public int version;
        public Dictionary<int, ProfileCosmeticConfig> cosmeticMap;
        public Dictionary<string, JObject> typeConfigs;
    }

    public class ProfileCosmeticConfig
    {
        public int typeId;
        public int rarity;
        public string name;
        public bool isInitial;
    }

    public class RankingCatalogue
    {
        public string version;
        public JObject arenaList;
        public List<Milestone> rewardConfig;
    }

    public class Milestone
    {
        public int amount;
        public int systemRewardType;
        public int itemId;
        public int id;
        public int trophyPoint;
    }

    public class BoxConfig
    {
        public int type;
        public int currency;
        public int currencyMin;
        public int currencyMax;
        public List<int> cosmetics;
        public double minionChance;
        public List<int> minionSkins;
    }

    /// <summary>One player: the profile, trophies, inventory, heroes and profile cosmetics.</summary>
    public class Player
    {
        public string id;
        public string nickname;
        public string email = "";
        public string country = "";
        public string address = "";
        public int avatar;
        public int avatarFrame;
        public int changeNameTickets;
        public Stats stats = new Stats();
        public int trophy;
        public int trophySearch;
        public long exp;
        public List<int> claimedRewards = new List<int>();
        public List<Item> inventory = new List<Item>();
        public List<Minion> minions = new List<Minion>();
        public string selectedMinion;
        public List<ProfileItem> cosmetics = new List<ProfileItem>();
        public List<string> matches = new List<string>();
        public string createdAt;
        public string updatedAt;
    }

    public class Stats
    {
        public int battle;
        public int victory;
        public int streak;
        public int curStreak;
        public int winRound;
    }

    /// <summary>An inventory entry, as the client's InventoryItemData reads it.</summary>
    public class Item
    {
        public int kind;
        public int type;
        public long amount;
        public int decimals;
    }

    /// <summary>An owned hero, as the client's MinionDataModel reads it.</summary>
    public class Minion
    {
        public string id;
        public int skinId;
        public string nftId = "";
        public int level = 1;
        public int skinRarity;
        public CosmeticSlots cosmeticUsing = new CosmeticSlots();
        public int battleCap;
        public int maxBattleCap;
    }

    /// <summary>The client's CosmeticData: -1 is an empty slot.</summary>
    public class CosmeticSlots
    {
        public int SkinID;
        public int GlowID = -1;
        public int FootprintID = -1;
        public int DanceID = -1;
        public int BackBlingID = -1;
        public int FlyCraftID = -1;
    }

    /// <summary>An owned profile cosmetic (avatar, frame …), as the client's CosmeticProfileItem reads it.</summary>
    public class ProfileItem
    {
        public string id;
        public ProfileItemInfo cosmeticProfileInfo = new ProfileItemInfo();
    }

    public class ProfileItemInfo
    {
        public int typeId;
        public int status = 1;
    }

    /// <summary>The client's SystemRewardData: a kind and the model that kind needs.</summary>
    public class Reward
    {
        public int kind;
        public object data;
    }

    public class TokenPair
    {
        public string accessToken;
        public string refreshToken;
    }

    public class AnalyticEvent
    {
        public string eventName;
        public string userId;
        public string deviceOS;
        public string country;
        public long timeStamp;
        public string thetan;
        public List<AnalyticParam> eventParams;
    }

    public class AnalyticParam
    {
        public string key;
        public string value;
    }

    /// <summary>The body of the client's BattleEndModel.</summary>
    public class BattleEnd
    {
        public string matchId;
        public string operationSystem;
        public string appVersion;
        public int timeInBattle;
        public List<JObject> listRoundInfo;
        public List<BattlePlayer> listPlayers;
    }

    public class BattlePlayer
    {
        public string playerId;
        public int battleRank;
        public string heroId;
        public int heroLevel;
        public List<RoundResult> listRoundResult;
    }

    public class RoundResult
    {
        public int roundId;
        public bool result;
    }

    /// <summary>A refused call: the HTTP status and the game's error code.</summary>
    public class ApiException : System.Exception
    {
        public readonly int Status;
        public readonly int Code;

        public ApiException(int status, int code, string message) : base(message)
        {
            Status = status;
            Code = code;
        }
    }

    /// <summary>The game's WSErrorCode values the server answers with.</summary>
    public static class ErrorCode
    {
        public const int Error = 1, ApiResultInvalid = 2, TokenExpired = 1001, EmailIsExist = 1101, InvalidCode = 1103;
    }
}
