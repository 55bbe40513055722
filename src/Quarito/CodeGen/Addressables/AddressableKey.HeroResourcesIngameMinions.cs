/*
 * Holds string keys for loadable assets as compile-time constants. They are grouped into nested
 * classes: one per hero's resources, one per in-game minion, one for a shared hero animation set,
 * one for full project asset paths, and one each for lobby objects and two game modes. Each key is
 * a public const string, reached as AddressableKey.Group.Member, so there is no state, no instance
 * and no call order to respect. Where the key text is a valid C# identifier, the constant is
 * written as nameof(itself), so its value is exactly its own name. Where it is not (a leading
 * digit, spaces, hyphens, slashes or dots), the value is a literal and the name is a rewritten
 * form of it.
 */
namespace Quarito.CodeGen.Addressables
{
    public sealed partial class AddressableKey
    {
        /// <summary>
        /// Holds two kinds of key. Identifier-shaped keys use nameof, and keys that start with a
        /// digit, such as "02_Face", are written as literals. The digit-prefixed literals here
        /// cover Boom_Object, Face and Robot3c entries numbered 02 to 04.
        /// </summary>
        public sealed class HeroResources_3c_Meiko
        {
            /// <summary>
            /// nameof yields the identifier exactly as written, so this value is
            /// "Hero_3c_Meiko_base". Renaming the field also renames the string every caller
            /// passes, not just the symbol callers type.
            /// </summary>
            public const string Hero_3c_Meiko_base = nameof(Hero_3c_Meiko_base);
            public const string Tex_hero_3c_Meiko_base_N = nameof(Tex_hero_3c_Meiko_base_N);
            public const string Tex_hero_3c_Meiko_base_colorID = nameof(Tex_hero_3c_Meiko_base_colorID);
            public const string Tex_hero_3c_Meiko_base_ESM = nameof(Tex_hero_3c_Meiko_base_ESM);
            public const string M_hero_3c_Meiko_base_menu = nameof(M_hero_3c_Meiko_base_menu);
            public const string Hero_3c_Meiko_skin01 = nameof(Hero_3c_Meiko_skin01);
            /// <summary>
            /// The value keeps the name's exact casing. So "D_3c_skin01_Ingame" here and
            /// "D_3c_skin02_ingame" below differ in case, and callers should use the constants
            /// rather than retype the text.
            /// </summary>
            public const string D_3c_skin01_Ingame = nameof(D_3c_skin01_Ingame);
            public const string M_D_3c_skin01_Ingame = nameof(M_D_3c_skin01_Ingame);
            public const string Hero_3c_Meiko_skin02 = nameof(Hero_3c_Meiko_skin02);
            public const string D_3c_skin02_ingame = nameof(D_3c_skin02_ingame);
            public const string D_3c_skin02_ingame_face = nameof(D_3c_skin02_ingame_face);
            public const string M_D_3c_skin01_Ingame_face = nameof(M_D_3c_skin01_Ingame_face);
            public const string M_D_3c_skin02_Ingame = nameof(M_D_3c_skin02_Ingame);
            /// <summary>
            /// A C# identifier cannot begin with a digit, so the name gets a leading underscore and
            /// the literal leaves it out: _02_Boom_Object holds "02_Boom_Object". Switching this
            /// line to nameof would put the underscore into the key.
            /// </summary>
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _03_Face = "03_Face";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _04_Face = "04_Face";
            /// <summary>
            /// The Robot entries carry the hero code 3c inside the value, while the Boom_Object and
            /// Face entries do not. As a result, those Boom_Object and Face strings are equal to
            /// same-named members in other hero groups.
            /// </summary>
            public const string _04_Robot3c = "04_Robot3c";
            public const string _02_Face = "02_Face";
            public const string _02_Robot3c = "02_Robot3c";
            public const string _03_Robot3c = "03_Robot3c";
            public const string Mesh_hero_3c_Meiko_base_menu = nameof(Mesh_hero_3c_Meiko_base_menu);
            public const string M_hero_3c_Meiko_base_ingame_face = nameof(M_hero_3c_Meiko_base_ingame_face);
            public const string M_hero_3c_Meiko_base_ingame = nameof(M_hero_3c_Meiko_base_ingame);
            public const string Tex_hero_3c_Meiko_base_face = nameof(Tex_hero_3c_Meiko_base_face);
            public const string Mesh_hero_3c_Meiko_base_ingame = nameof(Mesh_hero_3c_Meiko_base_ingame);
            public const string M_hero_3c_Meiko_base_menu_face = nameof(M_hero_3c_Meiko_base_menu_face);
        }

        /// <summary>
        /// Built the same way as the Meiko group. Here the digit-prefixed literals cover only
        /// Robot4c and Boom_Object entries numbered 02 to 04, with no Face entries.
        /// </summary>
        public sealed class HeroResources_4c_Durass
        {
            public const string Hero_4c_Durass_base = nameof(Hero_4c_Durass_base);
            public const string D_4c_base_ingame = nameof(D_4c_base_ingame);
            public const string M_D_4c_base_Ingame = nameof(M_D_4c_base_Ingame);
            public const string Hero_4c_Durass_skin01 = nameof(Hero_4c_Durass_skin01);
            public const string Tex_hero_4c_Durass_skin01_colorID = nameof(Tex_hero_4c_Durass_skin01_colorID);
            public const string M_hero_4c_Durass_skin01_menu = nameof(M_hero_4c_Durass_skin01_menu);
            public const string Tex_hero_4c_Durass_skin01_ESM = nameof(Tex_hero_4c_Durass_skin01_ESM);
            public const string Mesh_hero_4c_Durass_skin01_menu = nameof(Mesh_hero_4c_Durass_skin01_menu);
            public const string Mesh_hero_4c_Durass_skin01_ingame = nameof(Mesh_hero_4c_Durass_skin01_ingame);
            public const string Tex_hero_4c_Durass_skin01_N = nameof(Tex_hero_4c_Durass_skin01_N);
            /// <summary>
            /// Equal in value to _04_Boom_Object in the Meiko, Bathos and Velvet groups. Equal
            /// strings compare equal, so code that receives only the string cannot tell which group
            /// supplied it.
            /// </summary>
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _04_Robot4c = "04_Robot4c";
            public const string _02_Robot4c = "02_Robot4c";
            public const string _03_Robot4c = "03_Robot4c";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string M_hero_4c_Durass_skin01_ingame = nameof(M_hero_4c_Durass_skin01_ingame);
        }

        /// <summary>
        /// Same layout as the other hero groups. Its digit-prefixed literals are Robot5a, Face and
        /// Boom_Object entries numbered 02 to 04, and its nameof entries are a base set plus one
        /// skin01 pair.
        /// </summary>
        public sealed class HeroResources_5a_Bathos
        {
            public const string Hero_5a_Bathos_base = nameof(Hero_5a_Bathos_base);
            public const string D_5a_base_Ingame = nameof(D_5a_base_Ingame);
            public const string D_5a_base_ingame_face = nameof(D_5a_base_ingame_face);
            public const string M_D_5a_base_Ingame = nameof(M_D_5a_base_Ingame);
            public const string M_D_5a_base_Ingame_face = nameof(M_D_5a_base_Ingame_face);
            public const string D_5a_skin01_ingame = nameof(D_5a_skin01_ingame);
            public const string M_D_5a_skin01_Ingame = nameof(M_D_5a_skin01_Ingame);
            /// <summary>
            /// The literal drops the underscore that the name needs, so the value is "03_Robot5a".
            /// </summary>
            public const string _03_Robot5a = "03_Robot5a";
            public const string _02_Face = "02_Face";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _04_Face = "04_Face";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _03_Face = "03_Face";
            public const string _04_Robot5a = "04_Robot5a";
            public const string _02_Robot5a = "02_Robot5a";
        }

        /// <summary>
        /// Holds a base set with separate face entries, plus digit-prefixed Robot5b, Face and
        /// Boom_Object literals numbered 02 to 04. It has no skin entries.
        /// </summary>
        public sealed class HeroResources_5b_Velvet
        {
            public const string Hero_5b_Velvet_base = nameof(Hero_5b_Velvet_base);
            public const string D_5b_base_ingame = nameof(D_5b_base_ingame);
            public const string D_5b_base_ingame_face = nameof(D_5b_base_ingame_face);
            public const string M_D_5b_base_Ingame = nameof(M_D_5b_base_Ingame);
            public const string M_D_5b_base_Ingame_face = nameof(M_D_5b_base_Ingame_face);
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _03_Face = "03_Face";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _02_Robot5b = "02_Robot5b";
            public const string _03_Robot5b = "03_Robot5b";
            public const string _04_Face = "04_Face";
            public const string _04_Robot5b = "04_Robot5b";
            public const string _02_Face = "02_Face";
        }

        /// <summary>
        /// Every nameof entry here is a skin01 key, covering mesh, texture and material names for
        /// both menu and ingame. The digit-prefixed literals are only Robot5c entries numbered 02
        /// to 04.
        /// </summary>
        public sealed class HeroResources_5c_Kongkey
        {
            public const string Mesh_hero_5c_Kongkey_skin01_ingame = nameof(Mesh_hero_5c_Kongkey_skin01_ingame);
            public const string Tex_hero_5c_Kongkey_skin01_colorID = nameof(Tex_hero_5c_Kongkey_skin01_colorID);
            /// <summary>
            /// Unlike its neighbours, this name has no hero_ segment after the Tex_ prefix. Since
            /// the value follows the name, the key string is "Tex_5c_Kongkey_skin01_face".
            /// </summary>
            public const string Tex_5c_Kongkey_skin01_face = nameof(Tex_5c_Kongkey_skin01_face);
            public const string M_hero_5c_Kongkey_skin01_ingame = nameof(M_hero_5c_Kongkey_skin01_ingame);
            public const string M_hero_5c_Kongkey_skin01_Ingame_face = nameof(M_hero_5c_Kongkey_skin01_Ingame_face);
            public const string M_hero_5c_Kongkey_skin01_menu_face = nameof(M_hero_5c_Kongkey_skin01_menu_face);
            public const string Mesh_hero_5c_Kongkey_skin01_menu = nameof(Mesh_hero_5c_Kongkey_skin01_menu);
            public const string M_hero_5c_Kongkey_skin01_menu = nameof(M_hero_5c_Kongkey_skin01_menu);
            public const string Tex_hero_5c_Kongkey_skin01_ESM = nameof(Tex_hero_5c_Kongkey_skin01_ESM);
            public const string Tex_hero_5c_Kongkey_skin01_N = nameof(Tex_hero_5c_Kongkey_skin01_N);
            public const string _02_Robot5c = "02_Robot5c";
            public const string _03_Robot5c = "03_Robot5c";
            public const string _04_Robot5c = "04_Robot5c";
        }

        /// <summary>
        /// One shared group of animation keys rather than one per hero. It holds an AC_ entry, many
        /// Raidon_ entries, several Default_ entries and BattleEndAnim. All are nameof values, so
        /// each string matches its member name letter for letter; for example, Raidon_Disapear
        /// holds exactly "Raidon_Disapear".
        /// </summary>
        public sealed class HeroAnimation
        {
            public const string AC_hero_animation = nameof(AC_hero_animation);
            public const string Raidon_battleEnd_idle = nameof(Raidon_battleEnd_idle);
            public const string Raidon_battleEnd_win = nameof(Raidon_battleEnd_win);
            public const string Raidon_defeat = nameof(Raidon_defeat);
            public const string Raidon_falling = nameof(Raidon_falling);
            public const string Raidon_Idle = nameof(Raidon_Idle);
            public const string Raidon_Jump = nameof(Raidon_Jump);
            /// <summary>
            /// The jump entries are separate keys, Raidon_Jump plus jump_in, jump_loop,
            /// jump_to_falling and jump_to_idle. Each holds its own name, and the capital J in
            /// Raidon_Jump makes it a different string from the lower-case ones.
            /// </summary>
            public const string Raidon_jump_in = nameof(Raidon_jump_in);
            public const string Raidon_jump_loop = nameof(Raidon_jump_loop);
            public const string Raidon_jump_to_falling = nameof(Raidon_jump_to_falling);
            public const string Raidon_jump_to_idle = nameof(Raidon_jump_to_idle);
            public const string Raidon_Run = nameof(Raidon_Run);
            public const string Raidon_Run_Fun = nameof(Raidon_Run_Fun);
            public const string Raidon_Run_to_idle = nameof(Raidon_Run_to_idle);
            public const string Raidon_sliding = nameof(Raidon_sliding);
            public const string Raidon_victory = nameof(Raidon_victory);
            public const string Raidon_slidedown_hill = nameof(Raidon_slidedown_hill);
            public const string Raidon_runUp_hill = nameof(Raidon_runUp_hill);
            public const string Raidon_crawl_hill = nameof(Raidon_crawl_hill);
            public const string Raidon_defeat_in = nameof(Raidon_defeat_in);
            /// <summary>
            /// The Default_ entries hold their full names, for example "Default_Fly_Craft_Up", with
            /// no Raidon_ prefix.
            /// </summary>
            public const string Default_Fly_Craft_Down = nameof(Default_Fly_Craft_Down);
            public const string Default_Dance_In = nameof(Default_Dance_In);
            public const string Default_Dance_Loop = nameof(Default_Dance_Loop);
            public const string Default_Fly_Craft_Up = nameof(Default_Fly_Craft_Up);
            public const string Raidon_Recall = nameof(Raidon_Recall);
            public const string Raidon_Disapear = nameof(Raidon_Disapear);
            public const string Default_Fly_Craft_Up_loop = nameof(Default_Fly_Craft_Up_loop);
            public const string Default_Preview_Fly_Craft = nameof(Default_Preview_Fly_Craft);
            public const string Raidon_winner = nameof(Raidon_winner);
            public const string Raidon_showBackbling = nameof(Raidon_showBackbling);
            public const string Raidon_endgame_smashDown = nameof(Raidon_endgame_smashDown);
            public const string Raidon_endgame_yeah_01 = nameof(Raidon_endgame_yeah_01);
            public const string Raidon_endgame_lookaround_01 = nameof(Raidon_endgame_lookaround_01);
            public const string Raidon_endgame_scare_01 = nameof(Raidon_endgame_scare_01);
            /// <summary>
            /// Its name has neither the Raidon_ nor the Default_ prefix, so the value is just
            /// "BattleEndAnim".
            /// </summary>
            public const string BattleEndAnim = nameof(BattleEndAnim);
        }

        /// <summary>
        /// One group per in-game minion follows. Each holds only Hero_ingame_ keys set with nameof,
        /// with between one and three entries per group.
        /// </summary>
        public sealed class IngameMinion_0a_Raidon
        {
            public const string Hero_ingame_0a_Raidon_base = nameof(Hero_ingame_0a_Raidon_base);
            public const string Hero_ingame_0a_Raidon_skin02 = nameof(Hero_ingame_0a_Raidon_skin02);
            /// <summary>
            /// Among the minion groups, this ghost key is the only entry that is neither a base nor
            /// a numbered skin key.
            /// </summary>
            public const string Hero_ingame_0a_Raidon_ghost = nameof(Hero_ingame_0a_Raidon_ghost);
        }

        /// <summary>
        /// Holds one base key and two numbered skin keys, each equal to its member name.
        /// </summary>
        public sealed class IngameMinion_0b_Serp
        {
            public const string Hero_ingame_0b_Serp_base = nameof(Hero_ingame_0b_Serp_base);
            public const string Hero_ingame_0b_Serp_skin01 = nameof(Hero_ingame_0b_Serp_skin01);
            public const string Hero_ingame_0b_Serp_skin02 = nameof(Hero_ingame_0b_Serp_skin02);
        }

        public sealed class IngameMinion_0c_Veinka
        {
            public const string Hero_ingame_0c_Veinka_base = nameof(Hero_ingame_0c_Veinka_base);
            public const string Hero_ingame_0c_Veinka_skin01 = nameof(Hero_ingame_0c_Veinka_skin01);
            public const string Hero_ingame_0c_Veinka_skin02 = nameof(Hero_ingame_0c_Veinka_skin02);
        }

        /// <summary>
        /// Holds a base key and one skin key.
        /// </summary>
        public sealed class IngameMinion_0d_Morrod
        {
            public const string Hero_ingame_0d_Morrod_base = nameof(Hero_ingame_0d_Morrod_base);
            public const string Hero_ingame_0d_Morrod_skin01 = nameof(Hero_ingame_0d_Morrod_skin01);
        }

        public sealed class IngameMinion_0e_Cluster
        {
            public const string Hero_ingame_0e_Cluster_base = nameof(Hero_ingame_0e_Cluster_base);
            public const string Hero_ingame_0e_Cluster_skin01 = nameof(Hero_ingame_0e_Cluster_skin01);
            public const string Hero_ingame_0e_Cluster_skin02 = nameof(Hero_ingame_0e_Cluster_skin02);
        }

        public sealed class IngameMinion_0f_SteelShot
        {
            public const string Hero_ingame_0f_SteelShot_base = nameof(Hero_ingame_0f_SteelShot_base);
            public const string Hero_ingame_0f_SteelShot_skin01 = nameof(Hero_ingame_0f_SteelShot_skin01);
            public const string Hero_ingame_0f_SteelShot_skin02 = nameof(Hero_ingame_0f_SteelShot_skin02);
        }

        public sealed class IngameMinion_1b_Rei
        {
            public const string Hero_ingame_1b_Rei_base = nameof(Hero_ingame_1b_Rei_base);
            public const string Hero_ingame_1b_Rei_skin01 = nameof(Hero_ingame_1b_Rei_skin01);
        }

        /// <summary>
        /// Members are looked up by name, so declaring skin01 before base has no effect on either
        /// value.
        /// </summary>
        public sealed class IngameMinion_1c_Destroid
        {
            public const string Hero_ingame_1c_Destroid_skin01 = nameof(Hero_ingame_1c_Destroid_skin01);
            public const string Hero_ingame_1c_Destroid_base = nameof(Hero_ingame_1c_Destroid_base);
        }

        /// <summary>
        /// The declaration order, with skins first and base last, does not matter for const
        /// lookups. The value is "Hero_ingame_2a_Breaker_base".
        /// </summary>
        public sealed class IngameMinion_2a_Breaker
        {
            public const string Hero_ingame_2a_Breaker_skin01 = nameof(Hero_ingame_2a_Breaker_skin01);
            public const string Hero_ingame_2a_Breaker_skin02 = nameof(Hero_ingame_2a_Breaker_skin02);
            public const string Hero_ingame_2a_Breaker_base = nameof(Hero_ingame_2a_Breaker_base);
        }

        /// <summary>
        /// The single key here is "Hero_ingame_2b_Mortal_base".
        /// </summary>
        public sealed class IngameMinion_2b_Mortal
        {
            public const string Hero_ingame_2b_Mortal_base = nameof(Hero_ingame_2b_Mortal_base);
        }

        public sealed class IngameMinion_2d_Benjamin
        {
            public const string Hero_ingame_2d_Benjamin_base = nameof(Hero_ingame_2d_Benjamin_base);
        }

        public sealed class IngameMinion_3b_Phoenix
        {
            public const string Hero_ingame_3b_Phoenix_base = nameof(Hero_ingame_3b_Phoenix_base);
            public const string Hero_ingame_3b_Phoenix_skin01 = nameof(Hero_ingame_3b_Phoenix_skin01);
            public const string Hero_ingame_3b_Phoenix_skin02 = nameof(Hero_ingame_3b_Phoenix_skin02);
        }

        /// <summary>
        /// Holds skin01, skin02 and base keys. Their values differ from the HeroResources_3c_Meiko
        /// keys by the ingame_ segment, for example "Hero_ingame_3c_Meiko_base" against
        /// "Hero_3c_Meiko_base".
        /// </summary>
        public sealed class IngameMinion_3c_Meiko
        {
            public const string Hero_ingame_3c_Meiko_skin01 = nameof(Hero_ingame_3c_Meiko_skin01);
            public const string Hero_ingame_3c_Meiko_skin02 = nameof(Hero_ingame_3c_Meiko_skin02);
            public const string Hero_ingame_3c_Meiko_base = nameof(Hero_ingame_3c_Meiko_base);
        }

        public sealed class IngameMinion_4c_Durass
        {
            public const string Hero_ingame_4c_Durass_base = nameof(Hero_ingame_4c_Durass_base);
            public const string Hero_ingame_4c_Durass_skin01 = nameof(Hero_ingame_4c_Durass_skin01);
        }

        public sealed class IngameMinion_5a_Bathos
        {
            public const string Hero_ingame_5a_Bathos_base = nameof(Hero_ingame_5a_Bathos_base);
            public const string Hero_ingame_5a_Bathos_skin01 = nameof(Hero_ingame_5a_Bathos_skin01);
        }

        public sealed class IngameMinion_5b_Velvet
        {
            public const string Hero_ingame_5b_Velvet_base = nameof(Hero_ingame_5b_Velvet_base);
        }

        /// <summary>
        /// Both the class and the value spell KongKey with a capital K, while the hero resource
        /// group above uses HeroResources_5c_Kongkey. References must use each spelling exactly as
        /// it stands.
        /// </summary>
        public sealed class IngameMinion_5c_KongKey
        {
            public const string Hero_ingame_5c_KongKey_skin01 = nameof(Hero_ingame_5c_KongKey_skin01);
        }

        /// <summary>
        /// Unlike the other groups, every value here is a full project-relative path starting with
        /// "Assets/" and ending in a file extension. They cover materials, textures, models,
        /// animation clips and fonts. Each name is its path with slashes, dots and ampersands
        /// removed and with spaces and hyphens turned into underscores. For example,
        /// "Assets/AssetResources/Fonts/Montserrat-Black.ttf" becomes
        /// AssetsAssetResourcesFontsMontserrat_Blackttf.
        /// </summary>
        public sealed class Duplicate_Asset_Isolation
        {
            /// <summary>
            /// Dropping the dot and the slashes turns
            /// "Assets/AssetResources/MapResource/Materials/Cloud_Fly_B.mat" into this name. The
            /// underscore in Cloud_Fly_B is kept from the path itself.
            /// </summary>
            public const string AssetsAssetResourcesMapResourceMaterialsCloud_Fly_Bmat = "Assets/AssetResources/MapResource/Materials/Cloud_Fly_B.mat";
            public const string AssetsAssetResourcesMapResourceMaterialsCloud_Fly_Amat = "Assets/AssetResources/MapResource/Materials/Cloud_Fly_A.mat";
            public const string AssetsAssetResourcesMapResourceMaterialsMoutainmat = "Assets/AssetResources/MapResource/Materials/Moutain.mat";
            public const string AssetsAssetResourcesMapResourceMaterialsCloud_Farmat = "Assets/AssetResources/MapResource/Materials/Cloud_Far.mat";
            public const string AssetsAssetResourcesMapResourceMaterialsSkymat = "Assets/AssetResources/MapResource/Materials/Sky.mat";
            public const string AssetsAssetResourcesMapResourceMaterialsMoutain_Farmat = "Assets/AssetResources/MapResource/Materials/Moutain_Far.mat";
            /// <summary>
            /// The folder here is lower-case texture while the materials folder is Materials. Each
            /// value keeps the case of its path, so the names differ in case too.
            /// </summary>
            public const string AssetsAssetResourcesMapResourcetextureCloud_apng = "Assets/AssetResources/MapResource/texture/Cloud_a.png";
            public const string AssetsAssetResourcesMapResourcetextureskypng = "Assets/AssetResources/MapResource/texture/sky.png";
            public const string AssetsAssetResourcesMapResourcetexturemountainpng = "Assets/AssetResources/MapResource/texture/mountain.png";
            public const string AssetsAssetResourcesMapResourcetextureCloud_bpng = "Assets/AssetResources/MapResource/texture/Cloud_b.png";
            public const string AssetsAssetResourcesMapResourcetexturemountain_farpng = "Assets/AssetResources/MapResource/texture/mountain_far.png";
            public const string AssetsAssetResourcesMapResourcetextureCloud_farpng = "Assets/AssetResources/MapResource/texture/Cloud_far.png";
            public const string AssetsAssetResourcesMapResourcetexturecloud2png = "Assets/AssetResources/MapResource/texture/cloud2.png";
            /// <summary>
            /// The space in "Cloud Material.mat" becomes an underscore and the dot is dropped,
            /// giving Cloud_Materialmat.
            /// </summary>
            public const string AssetsAssetResourcesMapResourceMaterialsCloud_Materialmat = "Assets/AssetResources/MapResource/Materials/Cloud Material.mat";
            /// <summary>
            /// Traced through the naming rule: "Gamefeel-Resources" becomes Gamefeel_Resources,
            /// "Model-env-mesh" becomes Model_env_mesh, and "Tex&amp;Mat" loses its ampersand to
            /// become TexMat. The file part "M_D_Map_ObstacleRacing_Toy.mat" then becomes
            /// M_D_Map_ObstacleRacing_Toymat.
            /// </summary>
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_meshTexMatM_D_Map_ObstacleRacing_Toymat = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-mesh/Tex&Mat/M_D_Map_ObstacleRacing_Toy.mat";
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_meshTexMatD_Map_ObstacleRacing_Toypng = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-mesh/Tex&Mat/D_Map_ObstacleRacing_Toy.png";
            public const string AssetsAssetResourcesMapResourceMaterialsMapNew_S4_metalmat = "Assets/AssetResources/MapResource/Materials/MapNew_S4_metal.mat";
            public const string AssetsAssetResourcesMapResourcetexturess4png = "Assets/AssetResources/MapResource/texture/ss4.png";
            public const string AssetsAssetResourcesMapResourcetexturess2png = "Assets/AssetResources/MapResource/texture/ss2.png";
            public const string AssetsAssetResourcesMapResourceMaterialsMapNew_S2_metalmat = "Assets/AssetResources/MapResource/Materials/MapNew_S2_metal.mat";
            /// <summary>
            /// Animation clips come from the Model-env-animation folder and end in .anim. After
            /// rewriting, the folder part reads Model_env_animation and the extension folds into
            /// "bounceanim".
            /// </summary>
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_animationAnim_ingame_map_ObstacleRacing_bounceanim = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-animation/Anim_ingame_map_ObstacleRacing_bounce.anim";
            public const string AssetsAssetResourcesMapResourcetexturess1png = "Assets/AssetResources/MapResource/texture/ss1.png";
            public const string AssetsAssetResourcesMapResourceMaterialsMapNew_S1_metalmat = "Assets/AssetResources/MapResource/Materials/MapNew_S1_metal.mat";
            public const string AssetsAssetResourcesMapResourceMaterialsMapNew_S4mat = "Assets/AssetResources/MapResource/Materials/MapNew_S4.mat";
            public const string AssetsAssetResourcesMapResourceMaterialsMapNew_S1mat = "Assets/AssetResources/MapResource/Materials/MapNew_S1.mat";
            /// <summary>
            /// The model folder and .fbx files follow the same rule, so "Mountain_far.fbx" becomes
            /// Mountain_farfbx.
            /// </summary>
            public const string AssetsAssetResourcesMapResourcemodelMountain_farfbx = "Assets/AssetResources/MapResource/model/Mountain_far.fbx";
            public const string AssetsAssetResourcesMapResourcemodelCloud_farfbx = "Assets/AssetResources/MapResource/model/Cloud_far.fbx";
            public const string AssetsAssetResourcesMapResourcemodelCloud_flyfbx = "Assets/AssetResources/MapResource/model/Cloud_fly.fbx";
            public const string AssetsAssetResourcesMapResourcemodelMountainfbx = "Assets/AssetResources/MapResource/model/Mountain.fbx";
            public const string AssetsAssetResourcesMapResourcemodelskyfbx = "Assets/AssetResources/MapResource/model/sky.fbx";
            public const string AssetsAssetResourcesFontsMontserrat_Blackttf = "Assets/AssetResources/Fonts/Montserrat-Black.ttf";
            public const string AssetsAssetResourcesMapResourceMaterialsMapNew_S3mat = "Assets/AssetResources/MapResource/Materials/MapNew_S3.mat";
            public const string AssetsAssetResourcesMapResourcetexturecloudpng = "Assets/AssetResources/MapResource/texture/cloud.png";
            /// <summary>
            /// The file is named "Sky _S1.mat" with a space before an existing underscore. Turning
            /// the space into an underscore gives two in a row: Sky__S1mat.
            /// </summary>
            public const string AssetsAssetResourcesMapResourceMaterialsSky__S1mat = "Assets/AssetResources/MapResource/Materials/Sky _S1.mat";
            public const string AssetsAssetResourcesMapResourceMaterialsMapNew_S2mat = "Assets/AssetResources/MapResource/Materials/MapNew_S2.mat";
            public const string AssetsAssetResourcesMapResourceMaterialsMapNew_S3_metalmat = "Assets/AssetResources/MapResource/Materials/MapNew_S3_metal.mat";
            public const string AssetsAssetResourcesMapResourcetexturess3png = "Assets/AssetResources/MapResource/texture/ss3.png";
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_meshTexMatM_D_Map_ObstacleRacing_Toy_cloudmat = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-mesh/Tex&Mat/M_D_Map_ObstacleRacing_Toy_cloud.mat";
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_animationAnim_ingame_map_ObstacleRacing_canonanim = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-animation/Anim_ingame_map_ObstacleRacing_canon.anim";
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_animationAnim_ingame_map_ObstacleRacing_navigateBoardanim = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-animation/Anim_ingame_map_ObstacleRacing_navigateBoard.anim";
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_animationAnim_ingame_map_OR_toy_ss3_pillaranim = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-animation/Anim_ingame_map_OR_toy_ss3_pillar.anim";
            public const string AssetsAssetResourcesMapResourcemodelhot_potato_newfbx = "Assets/AssetResources/MapResource/model/hot_potato_new.fbx";
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_animationAnim_ingame_map_HotPotato_bounceanim = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-animation/Anim_ingame_map_HotPotato_bounce.anim";
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_meshTexMatM_D_Map_Thetan_Logomat = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-mesh/Tex&Mat/M_D_Map_Thetan_Logo.mat";
            public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesModel_environmentModel_env_meshTexMatD_Map_Thetan_Logopng = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Model-environment/Model-env-mesh/Tex&Mat/D_Map_Thetan_Logo.png";
            /// <summary>
            /// This path lies outside AssetResources, under "Assets/TextMesh Pro/Fonts". The space
            /// in the folder name becomes the underscore in AssetsTextMesh_ProFonts.
            /// </summary>
            public const string AssetsTextMesh_ProFontsLiberationSansttf = "Assets/TextMesh Pro/Fonts/LiberationSans.ttf";
            /// <summary>
            /// The only path in the group that sits directly under Assets. "Death Area.mat" becomes
            /// Death_Areamat.
            /// </summary>
            public const string AssetsDeath_Areamat = "Assets/Death Area.mat";
        }

        /// <summary>
        /// Every key here is a nameof value except Camera_Preset_Blends, whose text contains spaces
        /// and so cannot be an identifier.
        /// </summary>
        public sealed class Ingame_Lobby_Common
        {
            public const string Character = nameof(Character);
            public const string CharacterPhysicMat = nameof(CharacterPhysicMat);
            public const string DefaultGroundMat = nameof(DefaultGroundMat);
            /// <summary>
            /// The literal keeps its spaces, "Camera Preset Blends". The name replaces each space
            /// with an underscore.
            /// </summary>
            public const string Camera_Preset_Blends = "Camera Preset Blends";
            public const string LobbyMap = nameof(LobbyMap);
            public const string LobbyGameScene = nameof(LobbyGameScene);
            /// <summary>
            /// As a nameof value, the key is "CloundContain", letter for letter as the member name.
            /// </summary>
            public const string CloundContain = nameof(CloundContain);
            public const string GameObjectPoolSO = nameof(GameObjectPoolSO);
            public const string Ingame_GameObjectPoolSO = nameof(Ingame_GameObjectPoolSO);
            public const string AddressableResourceCacheSO = nameof(AddressableResourceCacheSO);
            public const string IngameAddressableResourceCacheSO = nameof(IngameAddressableResourceCacheSO);
            public const string CanvasMatchFound = nameof(CanvasMatchFound);
            /// <summary>
            /// Each of the remaining entries holds its own name, so this value is
            /// "WFClientInstance".
            /// </summary>
            public const string WFClientInstance = nameof(WFClientInstance);
            public const string QuaritoLobby = nameof(QuaritoLobby);
            public const string LobbyRoomServer = nameof(LobbyRoomServer);
            public const string NetworkManagerClient = nameof(NetworkManagerClient);
            public const string LobbyStressTestClient = nameof(LobbyStressTestClient);
            public const string NetworkManagerServer = nameof(NetworkManagerServer);
            public const string LocalClient = nameof(LocalClient);
        }

        /// <summary>
        /// Mixes nameof keys with literals whose text contains spaces or hyphens. For each literal,
        /// the name swaps those characters for underscores, so "LaserDance BombSpawnController" is
        /// reached as LaserDance_BombSpawnController.
        /// </summary>
        public sealed class Ingame_ModeLaserDance_Common
        {
            public const string BombBound = nameof(BombBound);
            public const string LaserDance_BombSpawnController = "LaserDance BombSpawnController";
            /// <summary>
            /// Case follows the literal, so this value starts with "Laserdance" and a lower-case d,
            /// unlike "LaserDance PurpleLaser" further down.
            /// </summary>
            public const string Laserdance_RedLaser = "Laserdance RedLaser";
            public const string LaserDance_Player_Entity = "LaserDance Player Entity";
            public const string LaserDanceCanvas = nameof(LaserDanceCanvas);
            public const string LaserDanceCharacterConfig = nameof(LaserDanceCharacterConfig);
            public const string LaserSpawnController = nameof(LaserSpawnController);
            public const string LaserSpawnData = nameof(LaserSpawnData);
            /// <summary>
            /// Spaces only, so each becomes an underscore: "New Laser Spawn Data Config Asset"
            /// becomes New_Laser_Spawn_Data_Config_Asset.
            /// </summary>
            public const string New_Laser_Spawn_Data_Config_Asset = "New Laser Spawn Data Config Asset";
            public const string PlayerSpawnController = nameof(PlayerSpawnController);
            public const string LaserDance_TimeBattleController = "LaserDance TimeBattleController";
            public const string Canvas_UI_LaserDance = "Canvas UI LaserDance";
            public const string Transparent_Material = "Transparent Material";
            public const string LookAt_LaserDance = "LookAt LaserDance";
            public const string LaserDance_PurpleLaser = "LaserDance PurpleLaser";
            /// <summary>
            /// The BTLazerDance entries spell Lazer with a z, and as nameof values their strings
            /// carry that spelling: "BTLazerDance", "BTLazerDanceBlackboard" and so on.
            /// </summary>
            public const string BTLazerDance = nameof(BTLazerDance);
            public const string LaserDance_Bomb = "LaserDance Bomb";
            /// <summary>
            /// Because this uses nameof, the leading underscore is part of the key, "_Fx_Smoke".
            /// The digit-prefixed literals in the hero groups drop their underscore instead.
            /// </summary>
            public const string _Fx_Smoke = nameof(_Fx_Smoke);
            /// <summary>
            /// Traced through the rule: in "Montserrat-Black SDF Material - Bomb" the hyphen
            /// becomes an underscore, and the " - " sequence becomes three underscores, one each
            /// for the space, hyphen and space. That gives Montserrat_Black_SDF_Material___Bomb.
            /// </summary>
            public const string Montserrat_Black_SDF_Material___Bomb = "Montserrat-Black SDF Material - Bomb";
            public const string Montserrat_Black_SDF_Material___Falling = "Montserrat-Black SDF Material - Falling";
            /// <summary>
            /// The five bot level keys are declared out of numeric order. Each is read by name, so
            /// the order changes nothing.
            /// </summary>
            public const string BotLaserDanceLevel1 = nameof(BotLaserDanceLevel1);
            public const string BotBrainConfigLaserDance = nameof(BotBrainConfigLaserDance);
            public const string BotLaserDanceLevel5 = nameof(BotLaserDanceLevel5);
            public const string BotLaserDanceLevel2 = nameof(BotLaserDanceLevel2);
            public const string BotLaserDanceLevel3 = nameof(BotLaserDanceLevel3);
            public const string BotLaserDanceLevel4 = nameof(BotLaserDanceLevel4);
            public const string BTLazerDanceDefaultConfig = nameof(BTLazerDanceDefaultConfig);
            public const string BTLazerDanceBlackboard = nameof(BTLazerDanceBlackboard);
            public const string BTLazerDanceBlackboardInitializer = nameof(BTLazerDanceBlackboardInitializer);
            /// <summary>
            /// Follows the same space-to-underscore rule as Camera_Preset_Blends in the lobby
            /// group, and holds "Camera Preset LaserDance".
            /// </summary>
            public const string Camera_Preset_LaserDance = "Camera Preset LaserDance";
            public const string LaserDance_Analyst = "LaserDance Analyst";
            public const string DollyTrack_LaserDance = "DollyTrack LaserDance";
            public const string Path_LaserDance = "Path LaserDance";
        }

        /// <summary>
        /// Mixes nameof keys with literals containing spaces or " - ", and names the literals by
        /// the same rewriting rule as the other mode groups.
        /// </summary>
        public sealed class Ingame_ModeCaptureTheFlag_Common
        {
            public const string Capture_The_Flag_Character_Config_Asset = "Capture The Flag Character Config Asset";
            public const string Capture_The_Flag_Game_Parameter_Asset = "Capture The Flag Game Parameter Asset";
            /// <summary>
            /// The value starts with the letter Q, "QCapture The Flag System Config", unlike the
            /// two config assets above it.
            /// </summary>
            public const string QCapture_The_Flag_System_Config = "QCapture The Flag System Config";
            /// <summary>
            /// " - " becomes three underscores. This key holds "Player Entity - CaptureTheFlagMode
            /// OLD", which is a different string from the "Player Entity - CaptureTheFlag" key
            /// further down.
            /// </summary>
            public const string Player_Entity___CaptureTheFlagMode_OLD = "Player Entity - CaptureTheFlagMode OLD";
            public const string SpawnBuffPos = nameof(SpawnBuffPos);
            public const string CaptureFlag1 = nameof(CaptureFlag1);
            public const string DollyTrack1 = nameof(DollyTrack1);
            public const string LookAt1 = nameof(LookAt1);
            /// <summary>
            /// The colour entries from Black to TransparentRed, plus DarkBlue further down, are
            /// nameof values holding bare words. For example, Red holds "Red" and RedRed holds
            /// "RedRed".
            /// </summary>
            public const string Black = nameof(Black);
            public const string Brown = nameof(Brown);
            public const string BubbleMat = nameof(BubbleMat);
            public const string Cyan = nameof(Cyan);
            public const string Gray = nameof(Gray);
            public const string Green = nameof(Green);
            /// <summary>
            /// The value is spelled exactly as the name, "Pupple".
            /// </summary>
            public const string Pupple = nameof(Pupple);
            public const string Red = nameof(Red);
            public const string RedRed = nameof(RedRed);
            public const string TransparentRed = nameof(TransparentRed);
            /// <summary>
            /// Only the space is rewritten, so "Fx_Captureflag_impactwater Variant" becomes
            /// Fx_Captureflag_impactwater_Variant, with the original underscores kept.
            /// </summary>
            public const string Fx_Captureflag_impactwater_Variant = "Fx_Captureflag_impactwater Variant";
            public const string BubblePrison = nameof(BubblePrison);
            public const string SlowMud = nameof(SlowMud);
            public const string WallTerrain = nameof(WallTerrain);
            /// <summary>
            /// The four bullet keys above their matching Buff keys are separate strings. For
            /// example, "BubbleBullet" and "BubbleBulletBuff" differ only by the suffix.
            /// </summary>
            public const string BubbleBullet = nameof(BubbleBullet);
            public const string PushBackBullet = nameof(PushBackBullet);
            public const string StickyBullet = nameof(StickyBullet);
            public const string WallBullet = nameof(WallBullet);
            public const string BubbleBulletBuff = nameof(BubbleBulletBuff);
            public const string CrazyPotion = nameof(CrazyPotion);
            public const string StickyBulletBuff = nameof(StickyBulletBuff);
            public const string WallBulletBuff = nameof(WallBulletBuff);
            public const string WaterCannonBuff = nameof(WaterCannonBuff);
            public const string DarkBlue = nameof(DarkBlue);
            public const string Canvas_UI_CaptureTheFlag = "Canvas UI CaptureTheFlag";
            public const string Camera_Preset_Variant = "Camera Preset Variant";
            public const string Player_Entity___CaptureTheFlag = "Player Entity - CaptureTheFlag";
            /// <summary>
            /// Named the same way as the player entity key: "Bot Entity - CaptureTheFlag" becomes
            /// Bot_Entity___CaptureTheFlag.
            /// </summary>
            public const string Bot_Entity___CaptureTheFlag = "Bot Entity - CaptureTheFlag";
            /// <summary>
            /// The last key in this group is a plain nameof value, "TeamIdentify".
            /// </summary>
            public const string TeamIdentify = nameof(TeamIdentify);
        }
    }
}
