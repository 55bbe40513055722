/* AUTO GENERATED - DO NOT EDIT */
namespace Quarito.CodeGen.Addressables
{
    public sealed partial class AddressableKey
    {
        public sealed class MenuMinion_2d_Benjamin
        {
            public const string Hero_menu_2d_Benjamin_base = "Hero_menu_2d_Benjamin_base";
        }
        public sealed class MenuMinion_3b_Phoenix
        {
            public const string Hero_menu_3b_Phoenix_base = "Hero_menu_3b_Phoenix_base";
            public const string Hero_menu_3b_Phoenix_skin01 = "Hero_menu_3b_Phoenix_skin01";
            public const string Hero_menu_3b_Phoenix_skin02 = "Hero_menu_3b_Phoenix_skin02";
        }
        public sealed class MenuMinion_3c_Meiko
        {
            public const string Hero_menu_3c_Meiko_base = "Hero_menu_3c_Meiko_base";
            public const string Hero_menu_3c_Meiko_skin01 = "Hero_menu_3c_Meiko_skin01";
            public const string Hero_menu_3c_Meiko_skin02 = "Hero_menu_3c_Meiko_skin02";
        }
        public sealed class MenuMinion_4c_Durass
        {
            public const string Hero_menu_4c_Durass_base = "Hero_menu_4c_Durass_base";
            public const string Hero_menu_4c_Durass_skin01 = "Hero_menu_4c_Durass_skin01";
        }
        public sealed class MenuMinion_5a_Bathos
        {
            public const string Hero_menu_5a_Bathos_base = "Hero_menu_5a_Bathos_base";
            public const string Hero_menu_5a_Bathos_skin01 = "Hero_menu_5a_Bathos_skin01";
        }
        public sealed class MenuMinion_5b_Velvet
        {
            public const string Hero_menu_5b_Velvet_base = "Hero_menu_5b_Velvet_base";
        }
        public sealed class MenuMinion_5c_KongKey
        {
            public const string Hero_menu_5c_KongKey_skin01 = "Hero_menu_5c_KongKey_skin01";
        }
        public sealed class Localization_Locales
        {
            public const string Chinese_Simplified_zh_CN = "Chinese (Simplified) (zh-CN)";
            public const string Japanese_Japan_ja_JP = "Japanese (Japan) (ja-JP)";
            public const string English_en = "English (en)";
            public const string Vietnamese_vi = "Vietnamese (vi)";
        }
        public sealed class Localization_Assets_Shared
        {
            public const string AssetsLocalizationDataTablesdialog_tabledialog_table_Shared_Dataasset = "Assets/LocalizationData/Tables/dialog_table/dialog_table Shared Data.asset";
            public const string AssetsLocalizationDataTablesbuttons_tablebuttons_table_Shared_Dataasset = "Assets/LocalizationData/Tables/buttons_table/buttons_table Shared Data.asset";
            public const string AssetsLocalizationDataTablesDefaultdefault_string_table_collection_Shared_Dataasset = "Assets/LocalizationData/Tables/Default/default_string_table_collection Shared Data.asset";
            public const string AssetsLocalizationDataTableslogin_feature_tablelogin_feature_table_Shared_Dataasset = "Assets/LocalizationData/Tables/login_feature_table/login_feature_table Shared Data.asset";
            public const string AssetsLocalizationDataTableshot_potato_ingame_tablehot_potato_ingame_table_Shared_Dataasset = "Assets/LocalizationData/Tables/hot_potato_ingame_table/hot_potato_ingame_table Shared Data.asset";
            public const string AssetsLocalizationDataTablesobstacle_racing_ingame_tableobstacle_racing_ingame_table_Shared_Dataasset = "Assets/LocalizationData/Tables/obstacle_racing_ingame_table/obstacle_racing_ingame_table Shared Data.asset";
            public const string AssetsLocalizationDataTablesgreenlight_redlight_ingame_tablegreenlight_redlight_ingame_table_Shared_Dataasset = "Assets/LocalizationData/Tables/greenlight_redlight_ingame_table/greenlight_redlight_ingame_table Shared Data.asset";
            public const string AssetsLocalizationDataTablesingame_common_tableingame_common_table_Shared_Dataasset = "Assets/LocalizationData/Tables/ingame_common_table/ingame_common_table Shared Data.asset";
            public const string AssetsLocalizationDataTablescapture_the_flag_ingame_tablecapture_the_flag_ingame_table_Shared_Dataasset = "Assets/LocalizationData/Tables/capture_the_flag_ingame_table/capture_the_flag_ingame_table Shared Data.asset";
            public const string AssetsLocalizationDataTablesfeature_minionfeature_minion_Shared_Dataasset = "Assets/LocalizationData/Tables/feature_minion/feature_minion Shared Data.asset";
            public const string AssetsLocalizationDataTablescosmetic_tablecosmetic_table_Shared_Dataasset = "Assets/LocalizationData/Tables/cosmetic_table/cosmetic_table Shared Data.asset";
            public const string AssetsLocalizationDataTableslaser_dance_ingame_tablelaser_dance_ingame_table_Shared_Dataasset = "Assets/LocalizationData/Tables/laser_dance_ingame_table/laser_dance_ingame_table Shared Data.asset";
            public const string AssetsLocalizationDataTablestile_fall_ingame_tabletile_fall_ingame_table_Shared_Dataasset = "Assets/LocalizationData/Tables/tile_fall_ingame_table/tile_fall_ingame_table Shared Data.asset";
            public const string AssetsLocalizationDataTablesloading_game_tiploading_game_tip_Shared_Dataasset = "Assets/LocalizationData/Tables/loading_game_tip/loading_game_tip Shared Data.asset";
        }
        public sealed class Localization_String_Tables_Chinese_Simplified_zh_CN
        {
            public const string buttons_table_zh_CN = "buttons_table_zh-CN";
            public const string dialog_table_zh_CN = "dialog_table_zh-CN";
            public const string default_string_table_collection_zh_CN = "default_string_table_collection_zh-CN";
            public const string login_feature_table_zh_CN = "login_feature_table_zh-CN";
            public const string hot_potato_ingame_table_zh_CN = "hot_potato_ingame_table_zh-CN";
            public const string obstacle_racing_ingame_table_zh_CN = "obstacle_racing_ingame_table_zh-CN";
            public const string greenlight_redlight_ingame_table_zh_CN = "greenlight_redlight_ingame_table_zh-CN";
            public const string ingame_common_table_zh_CN = "ingame_common_table_zh-CN";
            public const string capture_the_flag_ingame_table_zh_CN = "capture_the_flag_ingame_table_zh-CN";
            public const string feature_minion_zh_CN = "feature_minion_zh-CN";
            public const string cosmetic_table_zh_CN = "cosmetic_table_zh-CN";
            public const string laser_dance_ingame_table_zh_CN = "laser_dance_ingame_table_zh-CN";
            public const string tile_fall_ingame_table_zh_CN = "tile_fall_ingame_table_zh-CN";
            public const string loading_game_tip_zh_CN = "loading_game_tip_zh-CN";
        }
        public sealed class Localization_String_Tables_English_en
        {
            public const string login_feature_table_en = "login_feature_table_en";
            public const string buttons_table_en = "buttons_table_en";
            public const string default_string_table_collection_en = "default_string_table_collection_en";
            public const string dialog_table_en = "dialog_table_en";
            public const string hot_potato_ingame_table_en = "hot_potato_ingame_table_en";
            public const string obstacle_racing_ingame_table_en = "obstacle_racing_ingame_table_en";
            public const string greenlight_redlight_ingame_table_en = "greenlight_redlight_ingame_table_en";
            public const string ingame_common_table_en = "ingame_common_table_en";
            public const string capture_the_flag_ingame_table_en = "capture_the_flag_ingame_table_en";
            public const string feature_minion_en = "feature_minion_en";
            public const string cosmetic_table_en = "cosmetic_table_en";
            public const string laser_dance_ingame_table_en = "laser_dance_ingame_table_en";
            public const string tile_fall_ingame_table_en = "tile_fall_ingame_table_en";
            public const string loading_game_tip_en = "loading_game_tip_en";
        }
        public sealed class Localization_Assets_Chinese_Simplified_zh_CN
        {
        }
        public sealed class Localization_String_Tables_Japanese_Japan_ja_JP
        {
            public const string dialog_table_ja_JP = "dialog_table_ja-JP";
            public const string login_feature_table_ja_JP = "login_feature_table_ja-JP";
            public const string default_string_table_collection_ja_JP = "default_string_table_collection_ja-JP";
            public const string buttons_table_ja_JP = "buttons_table_ja-JP";
            public const string hot_potato_ingame_table_ja_JP = "hot_potato_ingame_table_ja-JP";
            public const string obstacle_racing_ingame_table_ja_JP = "obstacle_racing_ingame_table_ja-JP";
            public const string greenlight_redlight_ingame_table_ja_JP = "greenlight_redlight_ingame_table_ja-JP";
            public const string ingame_common_table_ja_JP = "ingame_common_table_ja-JP";
            public const string capture_the_flag_ingame_table_ja_JP = "capture_the_flag_ingame_table_ja-JP";
            public const string feature_minion_ja_JP = "feature_minion_ja-JP";
            public const string cosmetic_table_ja_JP = "cosmetic_table_ja-JP";
            public const string laser_dance_ingame_table_ja_JP = "laser_dance_ingame_table_ja-JP";
            public const string tile_fall_ingame_table_ja_JP = "tile_fall_ingame_table_ja-JP";
            public const string loading_game_tip_ja_JP = "loading_game_tip_ja-JP";
        }
        public sealed class Localization_String_Tables_Vietnamese_vi
        {
            public const string buttons_table_vi = "buttons_table_vi";
            public const string default_string_table_collection_vi = "default_string_table_collection_vi";
            public const string dialog_table_vi = "dialog_table_vi";
            public const string login_feature_table_vi = "login_feature_table_vi";
            public const string hot_potato_ingame_table_vi = "hot_potato_ingame_table_vi";
            public const string obstacle_racing_ingame_table_vi = "obstacle_racing_ingame_table_vi";
            public const string greenlight_redlight_ingame_table_vi = "greenlight_redlight_ingame_table_vi";
            public const string ingame_common_table_vi = "ingame_common_table_vi";
            public const string capture_the_flag_ingame_table_vi = "capture_the_flag_ingame_table_vi";
            public const string feature_minion_vi = "feature_minion_vi";
            public const string cosmetic_table_vi = "cosmetic_table_vi";
            public const string laser_dance_ingame_table_vi = "laser_dance_ingame_table_vi";
            public const string tile_fall_ingame_table_vi = "tile_fall_ingame_table_vi";
            public const string loading_game_tip_vi = "loading_game_tip_vi";
        }
        public sealed class HeroResources_0a_Raidon
        {
            public const string Hero_0a_Raidon_base = "Hero_0a_Raidon_base";
            public const string M_hero_0a_Raaidon_base_menu = "M_hero_0a_Raaidon_base_menu";
            public const string Tex_hero_0a_Raidon_base_face = "Tex_hero_0a_Raidon_base_face";
            public const string M_hero_0a_Raaidon_base_ingame = "M_hero_0a_Raaidon_base_ingame";
            public const string M_hero_0a_Raaidon_base_Ingame_face = "M_hero_0a_Raaidon_base_Ingame_face";
            public const string Hero_0a_Raidon_skin02 = "Hero_0a_Raidon_skin02";
            public const string D_0a_skin02_ingame = "D_0a_skin02_ingame";
            public const string M_D_0a_skin02_Ingame = "M_D_0a_skin02_Ingame";
            public const string Mesh_hero_0a_Raidon_base_menu = "Mesh_hero_0a_Raidon_base_menu";
            public const string Mesh_hero_0a_Raidon_base_ingame = "Mesh_hero_0a_Raidon_base_ingame";
            public const string Tex_hero_0a_Raidon_base_ESM = "Tex_hero_0a_Raidon_base_ESM";
            public const string Tex_hero_0a_Raidon_base_N = "Tex_hero_0a_Raidon_base_N";
            public const string Tex_hero_0a_Raidon_base_colorID = "Tex_hero_0a_Raidon_base_colorID";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _04_Robot0a = "04_Robot0a";
            public const string _02_Robot0a = "02_Robot0a";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _03_Robot0a = "03_Robot0a";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _04_Face = "04_Face";
            public const string _03_Face = "03_Face";
            public const string _02_Face = "02_Face";
            public const string M_hero_0a_Raaidon_base_menu_face = "M_hero_0a_Raaidon_base_menu_face";
            public const string M_hero_0a_Raaidon_ghost_ingame = "M_hero_0a_Raaidon_ghost_ingame";
        }
        public sealed class HeroResources_0b_Serp
        {
            public const string Hero_0b_Serp_base = "Hero_0b_Serp_base";
            public const string M_hero_0b_Serp_base_menu = "M_hero_0b_Serp_base_menu";
            public const string M_hero_0b_Serp_base_ingame = "M_hero_0b_Serp_base_ingame";
            public const string Hero_0b_Serp_skin01 = "Hero_0b_Serp_skin01";
            public const string D_0b_Skin01_Ingame = "D_0b_Skin01_Ingame";
            public const string M_D_0b_Skin01_Ingame = "M_D_0b_Skin01_Ingame";
            public const string Hero_0b_Serp_skin02 = "Hero_0b_Serp_skin02";
            public const string D_0b_skin02_ingame = "D_0b_skin02_ingame";
            public const string M_D_0b_Skin02_Ingame = "M_D_0b_Skin02_Ingame";
            public const string Mesh_hero_0b_Serp_base_menu = "Mesh_hero_0b_Serp_base_menu";
            public const string Tex_hero_0b_Serp_base_N = "Tex_hero_0b_Serp_base_N";
            public const string Tex_hero_0b_Serp_base_colorID = "Tex_hero_0b_Serp_base_colorID";
            public const string Tex_hero_0b_Serp_base_ESM = "Tex_hero_0b_Serp_base_ESM";
            public const string Mesh_hero_0b_Serp_base_ingame = "Mesh_hero_0b_Serp_base_ingame";
            public const string M_hero_0b_Serp_base_ingame_face = "M_hero_0b_Serp_base_ingame_face";
            public const string Tex_hero_0b_Serp_base_face = "Tex_hero_0b_Serp_base_face";
            public const string _03_Face = "03_Face";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _04_Robot0b = "04_Robot0b";
            public const string _04_Face = "04_Face";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _03_Robot0b = "03_Robot0b";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _02_Robot0b = "02_Robot0b";
            public const string _02_Face = "02_Face";
            public const string M_hero_0b_Serp_base_menu_face = "M_hero_0b_Serp_base_menu_face";
        }
        public sealed class HeroResources_0c_Veinka
        {
            public const string Hero_0c_Veinka_base = "Hero_0c_Veinka_base";
            public const string Tex_hero_0c_Veinka_base_colorID = "Tex_hero_0c_Veinka_base_colorID";
            public const string Tex_hero_0c_Veinka_base_face = "Tex_hero_0c_Veinka_base_face";
            public const string M_hero_0c_Veinka_base_ingame = "M_hero_0c_Veinka_base_ingame";
            public const string M_hero_0c_Veinka_base_ingame_face = "M_hero_0c_Veinka_base_ingame_face";
            public const string D_0c_skin01_ingame = "D_0c_skin01_ingame";
            public const string D_0c_skin01_ingame_face = "D_0c_skin01_ingame_face";
            public const string M_D_0c_skin01_Ingame = "M_D_0c_skin01_Ingame";
            public const string M_D_0c_skin01_Ingame_face = "M_D_0c_skin01_Ingame_face";
            public const string Hero_0c_Veinka_skin02 = "Hero_0c_Veinka_skin02";
            public const string D_0c_skin02_ingame = "D_0c_skin02_ingame";
            public const string M_D_0c_skin02_Ingame = "M_D_0c_skin02_Ingame";
            public const string Mesh_hero_0c_Veinka_base_ingame = "Mesh_hero_0c_Veinka_base_ingame";
            public const string Mesh_hero_0c_Veinka_base_menu = "Mesh_hero_0c_Veinka_base_menu";
            public const string Tex_hero_0c_Veinka_base_ESM = "Tex_hero_0c_Veinka_base_ESM";
            public const string Tex_hero_0c_Veinka_base_N = "Tex_hero_0c_Veinka_base_N";
            public const string _04_Robot0c = "04_Robot0c";
            public const string _03_Robot0c = "03_Robot0c";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _04_Face = "04_Face";
            public const string _02_Face = "02_Face";
            public const string _03_Face = "03_Face";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _02_Robot0c = "02_Robot0c";
            public const string M_hero_0c_Veinka_base_menu_face = "M_hero_0c_Veinka_base_menu_face";
            public const string M_hero_0c_Veinka_base_menu = "M_hero_0c_Veinka_base_menu";
        }
        public sealed class HeroResources_0d_Morrod
        {
            public const string Hero_0d_Morrod_base = "Hero_0d_Morrod_base";
            public const string D_0d_base_ingame = "D_0d_base_ingame";
            public const string M_D_0d_Base_Ingame = "M_D_0d_Base_Ingame";
            public const string Hero_0d_Morrod_skin01 = "Hero_0d_Morrod_skin01";
            public const string D_0d_skin01_ingame = "D_0d_skin01_ingame";
            public const string M_D_0d_Skin01_Ingame = "M_D_0d_Skin01_Ingame";
            public const string _02_Robot0d = "02_Robot0d";
            public const string _03_Robot0d = "03_Robot0d";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _04_Robot0d = "04_Robot0d";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _03_Boom_Object = "03_Boom_Object";
        }
        public sealed class HeroResources_0e_Cluster
        {
            public const string Hero_0e_Cluster_base = "Hero_0e_Cluster_base";
            public const string Tex_hero_0e_Cluster_base_colorID = "Tex_hero_0e_Cluster_base_colorID";
            public const string Tex_hero_0e_Cluster_base_face = "Tex_hero_0e_Cluster_base_face";
            public const string M_hero_0e_Cluster_base_ingame = "M_hero_0e_Cluster_base_ingame";
            public const string M_hero_0e_Cluster_base_ingame_face = "M_hero_0e_Cluster_base_ingame_face";
            public const string Hero_0e_Cluster_skin01 = "Hero_0e_Cluster_skin01";
            public const string D_0e_Skin01_Ingame = "D_0e_Skin01_Ingame";
            public const string M_D_0e_Skin01_Ingame = "M_D_0e_Skin01_Ingame";
            public const string Hero_0e_Cluster_skin02 = "Hero_0e_Cluster_skin02";
            public const string D_0e_skin02_ingame = "D_0e_skin02_ingame";
            public const string M_D_0e_Skin02_Ingame = "M_D_0e_Skin02_Ingame";
            public const string Mesh_hero_0e_Cluster_base_ingame = "Mesh_hero_0e_Cluster_base_ingame";
            public const string Mesh_hero_0e_Cluster_base_menu = "Mesh_hero_0e_Cluster_base_menu";
            public const string Tex_hero_0e_Cluster_base_ESM = "Tex_hero_0e_Cluster_base_ESM";
            public const string Tex_hero_0e_Cluster_base_N = "Tex_hero_0e_Cluster_base_N";
            public const string _04_Robot0e = "04_Robot0e";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _02_Robot0e = "02_Robot0e";
            public const string _04_Face = "04_Face";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _02_Face = "02_Face";
            public const string _03_Robot0e = "03_Robot0e";
            public const string _03_Face = "03_Face";
            public const string M_hero_0e_Cluster_base_menu = "M_hero_0e_Cluster_base_menu";
            public const string M_hero_0e_Cluster_base_menu_face = "M_hero_0e_Cluster_base_menu_face";
        }
        public sealed class HeroResources_0f_SteelShot
        {
            public const string Hero_0f_SteelShot_base = "Hero_0f_SteelShot_base";
            public const string Tex_hero_0f_SteelShot_base_colorID = "Tex_hero_0f_SteelShot_base_colorID";
            public const string M_hero_0f_SteelShot_base_ingame = "M_hero_0f_SteelShot_base_ingame";
            public const string Hero_0f_SteelShot_skin01 = "Hero_0f_SteelShot_skin01";
            public const string D_0f_skin01_ingame = "D_0f_skin01_ingame";
            public const string M_D_0f_Skin01_Ingame = "M_D_0f_Skin01_Ingame";
            public const string Hero_0f_SteelShot_skin02 = "Hero_0f_SteelShot_skin02";
            public const string D_0f_skin02_ingame = "D_0f_skin02_ingame";
            public const string M_D_0f_Skin02_Ingame = "M_D_0f_Skin02_Ingame";
            public const string Mesh_hero_0f_SteelShot_base_ingame = "Mesh_hero_0f_SteelShot_base_ingame";
            public const string Mesh_hero_0f_SteelShot_base_menu = "Mesh_hero_0f_SteelShot_base_menu";
            public const string Tex_hero_0f_SteelShot_base_ESM = "Tex_hero_0f_SteelShot_base_ESM";
            public const string Tex_hero_0f_SteelShot_base_N = "Tex_hero_0f_SteelShot_base_N";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _02_Robot0f = "02_Robot0f";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _03_Robot0f = "03_Robot0f";
            public const string _04_Robot0f = "04_Robot0f";
            public const string M_hero_0f_SteelShot_base_menu = "M_hero_0f_SteelShot_base_menu";
        }
        public sealed class HeroResources_1b_Rei
        {
            public const string Hero_1b_Rei_base = "Hero_1b_Rei_base";
            public const string D_1b_base_ingame = "D_1b_base_ingame";
            public const string D_1b_base_ingame_face = "D_1b_base_ingame_face";
            public const string M_D_1b_base_Ingame = "M_D_1b_base_Ingame";
            public const string M_D_1b_base_Ingame_face = "M_D_1b_base_Ingame_face";
            public const string Hero_1b_Rei_skin01 = "Hero_1b_Rei_skin01";
            public const string D_1b_skin01_ingame = "D_1b_skin01_ingame";
            public const string D_1b_skin01_ingame_face = "D_1b_skin01_ingame_face";
            public const string M_D_1b_skin01_Ingame = "M_D_1b_skin01_Ingame";
            public const string M_D_1b_skin01_Ingame_face = "M_D_1b_skin01_Ingame_face";
            public const string _02_Robot1b = "02_Robot1b";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _02_Face = "02_Face";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _04_Robot1b = "04_Robot1b";
            public const string _04_Face = "04_Face";
            public const string _03_Face = "03_Face";
            public const string _03_Robot1b = "03_Robot1b";
        }
        public sealed class HeroResources_1c_Destroid
        {
            public const string Hero_1c_Destroid_base = "Hero_1c_Destroid_base";
            public const string Tex_1c_Destroid_base_ingame_ESM = "Tex_1c_Destroid_base_ingame_ESM";
            public const string M_hero_1c_Destroid_base_menu = "M_hero_1c_Destroid_base_menu";
            public const string Hero_1c_Destroid_skin01 = "Hero_1c_Destroid_skin01";
            public const string D_1c_skin01_ingame = "D_1c_skin01_ingame";
            public const string M_D_1c_skin01_Ingame = "M_D_1c_skin01_Ingame";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _04_Robot1c = "04_Robot1c";
            public const string _02_Robot1c = "02_Robot1c";
            public const string _03_Robot1c = "03_Robot1c";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string Mesh_hero_1c_Destroid_Default_ingame = "Mesh_hero_1c_Destroid_Default_ingame";
            public const string Tex_1c_Destroid_base_ingame_N = "Tex_1c_Destroid_base_ingame_N";
            public const string Mesh_hero_1c_Destroid_Default_menu = "Mesh_hero_1c_Destroid_Default_menu";
            public const string Tex_1c_Destroid_base_ingame_colorID = "Tex_1c_Destroid_base_ingame_colorID";
            public const string M_hero_1c_Destroid_base_ingame = "M_hero_1c_Destroid_base_ingame";
        }
        public sealed class HeroResources_2a_Breaker
        {
            public const string Hero_2a_Breaker_base = "Hero_2a_Breaker_base";
            public const string M_hero_2a_Beaker_base_menu_face = "M_hero_2a_Beaker_base_menu_face";
            public const string M_hero_2a_Beaker_base_menu = "M_hero_2a_Beaker_base_menu";
            public const string Tex_hero_2a_Beaker_base_face = "Tex_hero_2a_Beaker_base_face";
            public const string Tex_hero_2a_Beaker_base_N = "Tex_hero_2a_Beaker_base_N";
            public const string Hero_2a_Breaker_skin01 = "Hero_2a_Breaker_skin01";
            public const string D_2a_skin01_ingame = "D_2a_skin01_ingame";
            public const string M_D_2a_skin01_Ingame = "M_D_2a_skin01_Ingame";
            public const string Hero_2a_Breaker_skin02 = "Hero_2a_Breaker_skin02";
            public const string D_2a_skin02_ingame = "D_2a_skin02_ingame";
            public const string M_D_2a_skin02_Ingame = "M_D_2a_skin02_Ingame";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _04_Face = "04_Face";
            public const string _02_Face = "02_Face";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _03_Face = "03_Face";
            public const string _04_Robot2a = "04_Robot2a";
            public const string _03_Robot2a = "03_Robot2a";
            public const string _02_Robot2a = "02_Robot2a";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string Tex_hero_2a_Beaker_base_colorID = "Tex_hero_2a_Beaker_base_colorID";
            public const string M_hero_2a_Beaker_base_Ingame_face = "M_hero_2a_Beaker_base_Ingame_face";
            public const string Mesh_hero_2a_Breaker_base_menu = "Mesh_hero_2a_Breaker_base_menu";
            public const string Mesh_hero_2a_Breaker_base_ingame = "Mesh_hero_2a_Breaker_base_ingame";
            public const string Tex_hero_2a_Beaker_base_ESM = "Tex_hero_2a_Beaker_base_ESM";
            public const string M_hero_2a_Beaker_base_Ingame = "M_hero_2a_Beaker_base_Ingame";
        }
        public sealed class HeroResources_2b_Mortal
        {
            public const string Hero_2b_Mortal_base = "Hero_2b_Mortal_base";
            public const string D_2b_base_ingame = "D_2b_base_ingame";
            public const string D_2b_base_ingame_face = "D_2b_base_ingame_face";
            public const string M_D_2b_base_Ingame = "M_D_2b_base_Ingame";
            public const string M_D_2b_base_Ingame_face = "M_D_2b_base_Ingame_face";
            public const string _02_Face = "02_Face";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _02_Robot2b = "02_Robot2b";
            public const string _03_Face = "03_Face";
            public const string _03_Robot2b = "03_Robot2b";
            public const string _04_Robot2b = "04_Robot2b";
            public const string _04_Face = "04_Face";
        }
        public sealed class HeroResources_2d_Benjamin
        {
            public const string Hero_2d_Benjamin_base = "Hero_2d_Benjamin_base";
            public const string D_2D_base_ingame = "D_2D_base_ingame";
            public const string D_2D_base_ingame_face = "D_2D_base_ingame_face";
            public const string M_D_2d_base_Ingame = "M_D_2d_base_Ingame";
            public const string M_D_2d_base_Ingame_face = "M_D_2d_base_Ingame_face";
            public const string _02_Face = "02_Face";
            public const string _02_Robot2d = "02_Robot2d";
            public const string _03_Robot2d = "03_Robot2d";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _04_Face = "04_Face";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _04_Robot2d = "04_Robot2d";
            public const string _03_Face = "03_Face";
        }
        public sealed class HeroResources_3b_Phoenix
        {
            public const string Hero_3b_Phoenix_base = "Hero_3b_Phoenix_base";
            public const string D_3b_base_ingame = "D_3b_base_ingame";
            public const string D_3b_base_ingame_face = "D_3b_base_ingame_face";
            public const string M_D_3b_base_Ingame = "M_D_3b_base_Ingame";
            public const string M_D_3b_base_Ingame_face = "M_D_3b_base_Ingame_face";
            public const string Hero_3b_Phoenix_skin01 = "Hero_3b_Phoenix_skin01";
            public const string D_3b_skin01_ingame = "D_3b_skin01_ingame";
            public const string D_3b_skin01_ingame_face = "D_3b_skin01_ingame_face";
            public const string M_D_3b_skin01_Ingame = "M_D_3b_skin01_Ingame";
            public const string M_D_3b_skin01_Ingame_face = "M_D_3b_skin01_Ingame_face";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _02_Face = "02_Face";
            public const string _04_Robot3b = "04_Robot3b";
            public const string _03_Robot3b = "03_Robot3b";
            public const string _04_Face = "04_Face";
            public const string _02_Robot3b = "02_Robot3b";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _03_Face = "03_Face";
        }
    }
}
