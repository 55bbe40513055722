/*
 * Holds string keys as public constants, grouped into nested sealed classes of the partial class
 * AddressableKey, so other code can name a key through a compile-checked identifier instead of
 * retyping the literal. Each constant's value is the key itself, and its identifier is that value
 * made legal in C#: spaces and hyphens become underscores, brackets are dropped, and a leading
 * digit gets an underscore in front. There are no methods or shared state; callers only read the
 * constants. Because they are const, each value is copied into the calling assembly at compile
 * time, so changing one means recompiling every assembly that uses it.
 */
namespace Quarito.CodeGen.Addressables
{
public sealed partial class AddressableKey {
  /// <summary>
  /// Holds a single menu key. The identifier and the value are the same text, so either can be
  /// searched for when tracing where the key is used.
  /// </summary>
  public sealed class MenuMinion_5d_Mary {
    public const string Hero_menu_5d_Mary_base = "Hero_menu_5d_Mary_base";
  }
  
  /// <summary>
  /// Holds the in-game counterpart of the menu key above. The two differ only in the "menu" and
  /// "ingame" segments of their values.
  /// </summary>
  public sealed class IngameMinion_5d_Mary {
    public const string Hero_ingame_5d_Mary_base = "Hero_ingame_5d_Mary_base";
  }
  
  /// <summary>
  /// Declares no constants. Since the class is not partial, no other part of AddressableKey can add
  /// any, so it can only be used as a name; any attempt to read a key from it fails to compile.
  /// </summary>
  public sealed class IngameMinion_3a_BigPapa {
  }
  
  /// <summary>
  /// Empty for the same reason as the group above. Adding a constant here is the only way to give
  /// it keys.
  /// </summary>
  public sealed class HeroResources_3a_BigPapa {
  }
  
  public sealed class MenuMinion_3a_BigPapa {
  }
  
  /// <summary>
  /// Holds 40 keys. Each has the form "IngameSkinConfig_" followed by a short code, a name, and a
  /// variant such as base, skin01 or skin02. The order is unsorted, and the order of const
  /// declarations has no effect. A repeated identifier fails to compile, but a repeated value would
  /// compile without warning, so check for an existing value before adding one.
  /// </summary>
  public sealed class IngameCommon_ManualLoad {
    public const string IngameSkinConfig_3b_Phoenix_base = "IngameSkinConfig_3b_Phoenix_base";
    public const string IngameSkinConfig_5a_Bathos_skin01 = "IngameSkinConfig_5a_Bathos_skin01";
    public const string IngameSkinConfig_0c_Veinka_base = "IngameSkinConfig_0c_Veinka_base";
    public const string IngameSkinConfig_0a_Raidon_skin02 = "IngameSkinConfig_0a_Raidon_skin02";
    public const string IngameSkinConfig_0e_Cluster_skin01 = "IngameSkinConfig_0e_Cluster_skin01";
    public const string IngameSkinConfig_2a_Breaker_base = "IngameSkinConfig_2a_Breaker_base";
    public const string IngameSkinConfig_0f_SteelShot_base = "IngameSkinConfig_0f_SteelShot_base";
    public const string IngameSkinConfig_0c_Veinka_skin01 = "IngameSkinConfig_0c_Veinka_skin01";
    public const string IngameSkinConfig_5c_KongKey_skin01 = "IngameSkinConfig_5c_KongKey_skin01";
    public const string IngameSkinConfig_1b_Rei_base = "IngameSkinConfig_1b_Rei_base";
    public const string IngameSkinConfig_0b_Serp_skin02 = "IngameSkinConfig_0b_Serp_skin02";
    public const string IngameSkinConfig_0f_SteelShot_skin01 = "IngameSkinConfig_0f_SteelShot_skin01";
    public const string IngameSkinConfig_0d_Morrod_skin01 = "IngameSkinConfig_0d_Morrod_skin01";
    public const string IngameSkinConfig_5a_Bathos_base = "IngameSkinConfig_5a_Bathos_base";
    public const string IngameSkinConfig_2a_Breaker_skin01 = "IngameSkinConfig_2a_Breaker_skin01";
    public const string IngameSkinConfig_1b_Rei_skin01 = "IngameSkinConfig_1b_Rei_skin01";
    public const string IngameSkinConfig_4a_BigPapa_base = "IngameSkinConfig_4a_BigPapa_base";
    public const string IngameSkinConfig_3b_Phoenix_skin01 = "IngameSkinConfig_3b_Phoenix_skin01";
    public const string IngameSkinConfig_1c_Destroid_skin01 = "IngameSkinConfig_1c_Destroid_skin01";
    public const string IngameSkinConfig_3c_Meiko_base = "IngameSkinConfig_3c_Meiko_base";
    public const string IngameSkinConfig_0e_Cluster_base = "IngameSkinConfig_0e_Cluster_base";
    public const string IngameSkinConfig_0f_SteelShot_skin02 = "IngameSkinConfig_0f_SteelShot_skin02";
    public const string IngameSkinConfig_0c_Veinka_skin02 = "IngameSkinConfig_0c_Veinka_skin02";
    public const string IngameSkinConfig_3c_Meiko_skin01 = "IngameSkinConfig_3c_Meiko_skin01";
    public const string IngameSkinConfig_5b_Velvet_base = "IngameSkinConfig_5b_Velvet_base";
    public const string IngameSkinConfig_0b_Serp_skin01 = "IngameSkinConfig_0b_Serp_skin01";
    public const string IngameSkinConfig_2a_Breaker_skin02 = "IngameSkinConfig_2a_Breaker_skin02";
    public const string IngameSkinConfig_1c_Destroid_base = "IngameSkinConfig_1c_Destroid_base";
    public const string IngameSkinConfig_3c_Meiko_skin02 = "IngameSkinConfig_3c_Meiko_skin02";
    public const string IngameSkinConfig_4c_Durass_base = "IngameSkinConfig_4c_Durass_base";
    public const string IngameSkinConfig_2d_Benjamin_base = "IngameSkinConfig_2d_Benjamin_base";
    public const string IngameSkinConfig_1a_ErrantGhost_base = "IngameSkinConfig_1a_ErrantGhost_base";
    public const string IngameSkinConfig_0d_Morrod_base = "IngameSkinConfig_0d_Morrod_base";
    public const string IngameSkinConfig_4c_Durass_skin01 = "IngameSkinConfig_4c_Durass_skin01";
    public const string IngameSkinConfig_5d_Mary_base = "IngameSkinConfig_5d_Mary_base";
    public const string IngameSkinConfig_3b_Phoenix_skin02 = "IngameSkinConfig_3b_Phoenix_skin02";
    public const string IngameSkinConfig_0a_Raidon_base = "IngameSkinConfig_0a_Raidon_base";
    public const string IngameSkinConfig_0b_Serp_base = "IngameSkinConfig_0b_Serp_base";
    public const string IngameSkinConfig_0e_Cluster_skin02 = "IngameSkinConfig_0e_Cluster_skin02";
    public const string IngameSkinConfig_2b_Mortal_base = "IngameSkinConfig_2b_Mortal_base";
  }
  
  /// <summary>
  /// Mixes several kinds of keys under one group, including sounds, scenes, meshes, navmesh data,
  /// canvases and colliders. Several identifiers differ from their values, so always use the value
  /// when matching a key by text.
  /// </summary>
  public sealed class Ingame_ModeObstacleRacing_ObstacleRacing_ToyStory {
    public const string snd_sfx_crocodile_toy = "snd_sfx_crocodile_toy";
    public const string snd_music_toystory = "snd_music_toystory";
    public const string SFX_Canon_Bear_Shoot_Prototype = "SFX_Canon_Bear_Shoot_Prototype";
    public const string snd_sfx_cannon_fire = "snd_sfx_cannon_fire";
    public const string LightSetting_ObtacleRacing = "LightSetting_ObtacleRacing";
    /// <summary>
    /// The value contains spaces, which become underscores in the identifier. For example, "Canon
    /// Impulse Source" becomes Canon_Impulse_Source.
    /// </summary>
    public const string Canon_Impulse_Source = "Canon Impulse Source";
    public const string ObstacleRacing_ToyStory_Map_mesh = "ObstacleRacing_ToyStory_Map_mesh";
    public const string ObstacleRacing_ToyStory_Map_Navmesh = "ObstacleRacing_ToyStory_Map_Navmesh";
    public const string Scene_ObstacleRacing_ToyStory_HARD = "Scene_ObstacleRacing_ToyStory_HARD";
    /// <summary>
    /// "ObstacleRacing Map HARD" has spaces in its value and shares no prefix with the
    /// ObstacleRacing_ToyStory_Map_* keys. A text search by prefix will therefore not find it
    /// alongside them.
    /// </summary>
    public const string ObstacleRacing_Map_HARD = "ObstacleRacing Map HARD";
    public const string ObstacleRacing_ToyStory_Map_EASY = "ObstacleRacing_ToyStory_Map_EASY";
    public const string ObstacleRacing_ToyStory_Map_EASY_mesh = "ObstacleRacing_ToyStory_Map_EASY_mesh";
    public const string ObstacleRacing_ToyStory_Map_NORMAL = "ObstacleRacing_ToyStory_Map_NORMAL";
    public const string ObstacleRacing_ToyStory_Map_NORMAL_mesh = "ObstacleRacing_ToyStory_Map_NORMAL_mesh";
    public const string ObstacleRacing_ToyStory_Map_Navmesh_data = "ObstacleRacing_ToyStory_Map_Navmesh_data";
    public const string BotTargetNormal = "BotTargetNormal";
    public const string BotTargetPhase4Shared = "BotTargetPhase4Shared";
    public const string ObstacleRacing_ToyStory_Map_EASY_Navmesh = "ObstacleRacing_ToyStory_Map_EASY_Navmesh";
    public const string ObstacleRacing_ToyStory_Map = "ObstacleRacing_ToyStory_Map";
    public const string BotTarget = "BotTarget";
    public const string ObstacleRacing_ToyStory_Map_NORMAL_Navmesh_data = "ObstacleRacing_ToyStory_Map_NORMAL_Navmesh_data";
    public const string ObstacleRacing_ToyStory_Map_EASY_Navmesh_data = "ObstacleRacing_ToyStory_Map_EASY_Navmesh_data";
    public const string BotTargetEasy = "BotTargetEasy";
    public const string NavMesh = "NavMesh";
    public const string ObstacleRacing_ToyStory_Map_NORMAL_Navmesh = "ObstacleRacing_ToyStory_Map_NORMAL_Navmesh";
    public const string Scene_ObstacleRacing_ToyStory_EASY = "Scene_ObstacleRacing_ToyStory_EASY";
    public const string sky = "sky";
    public const string Fx_ToyStory_cosmic = "Fx_ToyStory_cosmic";
    /// <summary>
    /// The value's " - " (space, hyphen, space) becomes three underscores in the identifier. For
    /// example, "BaseCanvas - ObstacleRacing EASY" becomes BaseCanvas___ObstacleRacing_EASY.
    /// </summary>
    public const string BaseCanvas___ObstacleRacing_EASY = "BaseCanvas - ObstacleRacing EASY";
    public const string BaseCanvas___ObstacleRacing_NORMAL = "BaseCanvas - ObstacleRacing NORMAL";
    public const string BaseCanvas___ObstacleRacing_HARD = "BaseCanvas - ObstacleRacing HARD";
    public const string New_OR_QuantumCollider_HARD = "New_OR_QuantumCollider_HARD";
    public const string Scene_ObstacleRacing_ToyStory_NORMAL = "Scene_ObstacleRacing_ToyStory_NORMAL";
    public const string PlayGroundNew_EASY = "PlayGroundNew_EASY";
    public const string ObstacleRacing_Map_NORMAL = "ObstacleRacing Map NORMAL";
    public const string New_OR_QuantumCollider_NORMAL = "New_OR_QuantumCollider_NORMAL";
    /// <summary>
    /// The identifier turns " (1)" into "_1", but the value keeps the space and brackets. Using the
    /// identifier's spelling as a key string would not match this value.
    /// </summary>
    public const string OR_QuantumCollider_EASY_1 = "OR_QuantumCollider_EASY (1)";
    /// <summary>
    /// C# identifiers cannot start with a digit, so an underscore is added in front of the
    /// identifier. The value "02_S4_goal_ground" itself has no leading underscore.
    /// </summary>
    public const string _02_S4_goal_ground = "02_S4_goal_ground";
    public const string _03_S4_goal_ground = "03_S4_goal_ground";
    public const string _02_S4_goal_bear = "02_S4_goal_bear";
    public const string _03_S4_goal_bear = "03_S4_goal_bear";
    public const string _02_S4_goal_logo = "02_S4_goal_logo";
    public const string _03_S4_goal_logo = "03_S4_goal_logo";
    public const string _02_S4_goal_wall = "02_S4_goal_wall";
    public const string _02_S4_goal_bear_book = "02_S4_goal_bear_book";
    public const string _02_S4_pillar_flower_small = "02_S4_pillar_flower_small";
    public const string _02_S4_pillar_flower_large = "02_S4_pillar_flower_large";
    public const string _03_S4_pillar_flower_large = "03_S4_pillar_flower_large";
    public const string _02_S4_raiway = "02_S4_raiway";
    public const string _02_S3_cannon_bear_2 = "02_S3_cannon_bear_2";
    public const string _02_S3_cannon_1 = "02_S3_cannon_1";
    public const string _03_S3_cannon_bear_2 = "03_S3_cannon_bear_2";
    public const string _03_S3_cannon_1 = "03_S3_cannon_1";
    public const string _02_S3_cannon_bear_1 = "02_S3_cannon_bear_1";
    public const string _03_S3_cannon_bear_1 = "03_S3_cannon_bear_1";
    public const string _02_S3_ground = "02_S3_ground";
    public const string _03_S3_ground = "03_S3_ground";
    public const string _02_S3_pillar_bear_large = "02_S3_pillar_bear_large";
    /// <summary>
    /// Identifiers are case-sensitive, so _02_ss3_… and _02_S3_… are separate members. Their values
    /// keep the same casing as the identifiers.
    /// </summary>
    public const string _02_ss3_pillar_bear_large_b1 = "02_ss3_pillar_bear_large_b1";
    public const string _02_ss3_pillar_bear_large_b3 = "02_ss3_pillar_bear_large_b3";
    public const string _02_ss3_pillar_bear_large_b2 = "02_ss3_pillar_bear_large_b2";
    public const string _03_S3_pillar_bear_large = "03_S3_pillar_bear_large";
    public const string _03_ss3_pillar_bear_large_b1 = "03_ss3_pillar_bear_large_b1";
    public const string _03_ss3_pillar_bear_large_b3 = "03_ss3_pillar_bear_large_b3";
    public const string _03_ss3_pillar_bear_large_b2 = "03_ss3_pillar_bear_large_b2";
    public const string _02_S2_ground = "02_S2_ground";
    public const string _03_S2_ground = "03_S2_ground";
    public const string _02_Start_Pillar = "02_Start_Pillar";
    public const string _03_Start_Pillar = "03_Start_Pillar";
    public const string _02_S2_Wall_2 = "02_S2_Wall_2";
    public const string _03_S2_Wall_2 = "03_S2_Wall_2";
    /// <summary>
    /// Like the other constants, this is only the key text; nothing in this class loads or checks
    /// the asset it names.
    /// </summary>
    public const string GhostBotData = "GhostBotData";
    public const string Mesh_Map_ObstacleRacing_Toy_NewStyle = "Mesh_Map_ObstacleRacing_Toy_NewStyle";
  }
  
  /// <summary>
  /// Holds nine font keys. Their values contain hyphens and spaces, which become underscores in the
  /// identifiers. For example, "Montserrat-Black SDF" becomes Montserrat_Black_SDF.
  /// </summary>
  public sealed class FontAssets {
    public const string Montserrat_Black_SDF_BlueOutline = "Montserrat-Black SDF BlueOutline";
    public const string Montserrat_Black_SDF_DarkBlue_OUTLINE = "Montserrat-Black SDF DarkBlue OUTLINE";
    public const string Montserrat_Black_SDF_DarkGreen_THIN_OUTLINE = "Montserrat-Black SDF DarkGreen THIN OUTLINE";
    public const string Montserrat_Black_SDF_OUTLINE = "Montserrat-Black SDF OUTLINE";
    public const string Montserrat_Black_SDF_THIN_OUTLINE = "Montserrat-Black SDF THIN OUTLINE";
    public const string Montserrat_Black_SDF = "Montserrat-Black SDF";
    /// <summary>
    /// The value "Montserrat-Black SDF_NotUI" mixes a space and an underscore, and both map to "_"
    /// in the identifier. The identifier alone therefore cannot show which character the key uses.
    /// </summary>
    public const string Montserrat_Black_SDF_NotUI = "Montserrat-Black SDF_NotUI";
    public const string droid_sans_fallback_SDF = "droid_sans_fallback SDF";
    public const string droid_sans_thai_SDF = "droid_sans_thai SDF";
  }
  
  /// <summary>
  /// Each key has the form "spr_" plus a five-digit number, and each identifier matches its value
  /// exactly. The numbers run from 30001 to 30042 with no constant for 30008.
  /// </summary>
  public sealed class UserEmote {
    public const string spr_30013 = "spr_30013";
    public const string spr_30016 = "spr_30016";
    public const string spr_30017 = "spr_30017";
    public const string spr_30018 = "spr_30018";
    public const string spr_30019 = "spr_30019";
    public const string spr_30020 = "spr_30020";
    public const string spr_30021 = "spr_30021";
    public const string spr_30022 = "spr_30022";
    public const string spr_30023 = "spr_30023";
    public const string spr_30024 = "spr_30024";
    public const string spr_30025 = "spr_30025";
    public const string spr_30026 = "spr_30026";
    public const string spr_30027 = "spr_30027";
    public const string spr_30028 = "spr_30028";
    public const string spr_30029 = "spr_30029";
    public const string spr_30030 = "spr_30030";
    public const string spr_30031 = "spr_30031";
    public const string spr_30032 = "spr_30032";
    public const string spr_30033 = "spr_30033";
    public const string spr_30034 = "spr_30034";
    public const string spr_30035 = "spr_30035";
    public const string spr_30036 = "spr_30036";
    public const string spr_30037 = "spr_30037";
    public const string spr_30038 = "spr_30038";
    public const string spr_30039 = "spr_30039";
    public const string spr_30040 = "spr_30040";
    public const string spr_30041 = "spr_30041";
    public const string spr_30042 = "spr_30042";
    /// <summary>
    /// From here the numbers are out of order. Position has no effect on lookup, so a new key can
    /// go anywhere in the class.
    /// </summary>
    public const string spr_30009 = "spr_30009";
    public const string spr_30011 = "spr_30011";
    public const string spr_30004 = "spr_30004";
    public const string spr_30012 = "spr_30012";
    public const string spr_30010 = "spr_30010";
    public const string spr_30007 = "spr_30007";
    public const string spr_30001 = "spr_30001";
    public const string spr_30005 = "spr_30005";
    public const string spr_30014 = "spr_30014";
    public const string spr_30003 = "spr_30003";
    public const string spr_30015 = "spr_30015";
    public const string spr_30002 = "spr_30002";
    public const string spr_30006 = "spr_30006";
  }
}
}
