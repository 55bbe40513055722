/*
 * Defines compile-time string constants, grouped into nested sealed classes by feature area:
 * cosmetics, leaderboard, home menu, box opening, settings and game loading. No method runs here.
 * Other code reads a member such as AddressableKey.GameFeatures_Setting.SettingScreenPrefab and
 * uses its string value. Each member is a const, so the C# compiler copies the literal into every
 * place that reads it. An edited value only takes effect in another assembly once that assembly is
 * rebuilt. In most pairs the identifier follows its value, with spaces and hyphens turned into
 * underscores, so read the value itself when the exact string matters.
 */
namespace Quarito.CodeGen.Addressables
{

	public sealed partial class AddressableKey
	{
		/// <summary>
		/// Groups the cosmetic keys. The class is sealed but not static, so C# still gives it a
		/// public parameterless constructor, but an instance would hold nothing, because every
		/// member is a const reached through the type name. Identifiers must be unique inside this
		/// class. The same identifier may appear in another nested class, because each nested class
		/// is its own scope for C# names; the strings themselves get no such scoping.
		/// </summary>
		public sealed class GameFeatures_Cosmetic
		{
			/// <summary>
			/// Each value is a plain case-sensitive string. Under ordinary string equality,
			/// changing even the case of one letter gives a key that no longer equals the old one.
			/// Renaming an identifier leaves its value, and any match on that value, unchanged.
			/// </summary>
			public const string CosmeticCardView = "CosmeticCardView";
			public const string CosmeticItemView = "CosmeticItemView";
			public const string cosmetic_detail = "cosmetic_detail";
			public const string equip_cosmetic = "equip_cosmetic";
			/// <summary>
			/// Worked example of the name-to-value pattern: the value "EvolveButton -
			/// EquipCosmetic" has a space, a hyphen and a space between the two words. Each becomes
			/// an underscore in the identifier, which is why it shows three underscores in a row.
			/// </summary>
			public const string EvolveButton___EquipCosmetic = "EvolveButton - EquipCosmetic";
			public const string EvolveCosmeticButton = "EvolveCosmeticButton";
			public const string PreviewDetailCosmetic_NoMinion = "PreviewDetailCosmetic_NoMinion";
			public const string PreviewDetailCosmetic_WithMinion = "PreviewDetailCosmetic_WithMinion";
			public const string SelectCosmeticCharacterContainer = "SelectCosmeticCharacterContainer";
			/// <summary>
			/// From here the values use hyphens ("UI-Cosmetic-...") where the identifiers use
			/// underscores. Searching other data for the identifier spelling will not find these
			/// strings; search for the hyphenated value instead.
			/// </summary>
			public const string UI_Cosmetic_back_detail_rectangle = "UI-Cosmetic-back-detail-rectangle";
			public const string UI_Cosmetic_BG = "UI-Cosmetic-BG";
			public const string UI_Cosmetic_Board_rectangle = "UI-Cosmetic-Board-rectangle";
			public const string UI_Cosmetic_Board = "UI-Cosmetic-Board";
			public const string UI_Cosmetic_btn = "UI-Cosmetic-btn";
			public const string UI_Cosmetic_common = "UI-Cosmetic-common";
			public const string UI_Cosmetic_cosmetic_btn_unlock = "UI-Cosmetic-cosmetic-btn-unlock";
			public const string UI_Cosmetic_cosmetic_defaut = "UI-Cosmetic-cosmetic-defaut";
			public const string UI_Cosmetic_detail_common = "UI-Cosmetic-detail-common";
			public const string UI_Cosmetic_detail_defaut = "UI-Cosmetic-detail-defaut";
			public const string UI_Cosmetic_detail_epic = "UI-Cosmetic-detail-epic";
			public const string UI_Cosmetic_detail_icon_hero = "UI-Cosmetic-detail-icon-hero";
			public const string UI_Cosmetic_detail_icon_skin = "UI-Cosmetic-detail-icon-skin";
			public const string UI_Cosmetic_detail_legendary = "UI-Cosmetic-detail-legendary";
			public const string UI_Cosmetic_detail_mythic = "UI-Cosmetic-detail-mythic";
			public const string UI_Cosmetic_detail_rare = "UI-Cosmetic-detail-rare";
			public const string UI_Cosmetic_detail_rectangle = "UI-Cosmetic-detail-rectangle";
			public const string UI_Cosmetic_equip_bg_blur = "UI-Cosmetic-equip-bg-blur";
			public const string UI_Cosmetic_equip_hero_level_btn = "UI-Cosmetic-equip-hero-level-btn";
			public const string UI_Cosmetic_equip_hero_level = "UI-Cosmetic-equip-hero-level";
			public const string UI_Cosmetic_equip_icon_animation_dark = "UI-Cosmetic-equip-icon-animation-dark";
			public const string UI_Cosmetic_equip_icon_animation = "UI-Cosmetic-equip-icon-animation";
			public const string UI_Cosmetic_equip_icon_backbling_dark = "UI-Cosmetic-equip-icon-backbling-dark";
			public const string UI_Cosmetic_equip_icon_backbling = "UI-Cosmetic-equip-icon-backbling";
			public const string UI_Cosmetic_equip_icon_fly_dark = "UI-Cosmetic-equip-icon-fly-dark";
			public const string UI_Cosmetic_equip_icon_flycraf = "UI-Cosmetic-equip-icon-flycraf";
			/// <summary>
			/// The value ends with a hyphen, mirrored by the trailing underscore in the identifier,
			/// so "UI-Cosmetic-equip-icon-glow-" is a different string from any glow key without
			/// it.
			/// </summary>
			public const string UI_Cosmetic_equip_icon_glow_ = "UI-Cosmetic-equip-icon-glow-";
			public const string UI_Cosmetic_equip_icon_spray = "UI-Cosmetic-equip-icon-spray";
			public const string UI_Cosmetic_equip_lock = "UI-Cosmetic-equip-lock";
			public const string UI_Cosmetic_equip_moc_dark = "UI-Cosmetic-equip-moc-dark";
			public const string UI_Cosmetic_equip_moc = "UI-Cosmetic-equip-moc";
			public const string UI_Cosmetic_equip_rectangle_dark = "UI-Cosmetic-equip-rectangle-dark";
			public const string UI_Cosmetic_equip_rectangle_green = "UI-Cosmetic-equip-rectangle-green";
			public const string UI_Cosmetic_equip_rectangle = "UI-Cosmetic-equip-rectangle";
			/// <summary>
			/// This key and the next differ only by the trailing hyphen: "UI-Cosmetic-equip-roll-"
			/// and "UI-Cosmetic-equip-roll" are two distinct strings. Choosing the wrong constant
			/// gives the other key, not an error at compile time.
			/// </summary>
			public const string UI_Cosmetic_equip_roll_ = "UI-Cosmetic-equip-roll-";
			public const string UI_Cosmetic_equip_roll = "UI-Cosmetic-equip-roll";
			public const string UI_Cosmetic_equip = "UI-Cosmetic-equip";
			public const string UI_Cosmetic_green = "UI-Cosmetic-green";
			public const string UI_Cosmetic_icon = "UI-Cosmetic-icon";
			public const string UI_Cosmetic_muiten_left_top = "UI-Cosmetic-muiten-left-top";
			public const string UI_Cosmetic_muiten = "UI-Cosmetic-muiten";
			public const string UI_Cosmetic_noti = "UI-Cosmetic-noti";
			public const string UI_Cosmetic_red = "UI-Cosmetic-red";
			public const string UI_Cosmetic_round = "UI-Cosmetic-round";
			public const string UI_Cosmetic_rounded = "UI-Cosmetic-rounded";
			public const string UI_Cosmetic_selected = "UI-Cosmetic-selected";
			public const string UI_Cosmetic_top_left = "UI-Cosmetic-top-left.";
			public const string UI_Cosmetic_Upgrade_Board_bg = "UI-Cosmetic-Upgrade-Board-bg";
			public const string UI_Cosmetic_Upgrade_Board = "UI-Cosmetic-Upgrade-Board";
			public const string UI_Cosmetic_Upgrade_moc = "UI-Cosmetic-Upgrade-moc";
			/// <summary>
			/// The keys ending in Config are still plain strings. Nothing in this class ties a key
			/// to the kind of object stored under it, so whatever reads a key decides what type to
			/// expect.
			/// </summary>
			public const string CosmeticIconBgSprConfig = "CosmeticIconBgSprConfig";
			public const string CosmeticItemViewBgSprConfig = "CosmeticItemViewBgSprConfig";
			public const string CosmeticItemViewHookSprConfig = "CosmeticItemViewHookSprConfig";
			public const string CosmeticRarityTextConfig = "CosmeticRarityTextConfig";
			public const string CosmeticTypeImgConfig = "CosmeticTypeImgConfig";
			public const string CosmeticTypeImgShadowConfig = "CosmeticTypeImgShadowConfig";
			/// <summary>
			/// The numeric part of these names appears unchanged in each value. Entries are not in
			/// numeric order (15000002 comes before 15000001). Declaration order has no effect on a
			/// const's value, so reordering changes no string.
			/// </summary>
			public const string BackBlingCosmetic_15000002_Icon = "BackBlingCosmetic_15000002_Icon";
			public const string BackBlingCosmetic_15000001_Icon = "BackBlingCosmetic_15000001_Icon";
			public const string BackBlingCosmetic_15000003_Icon = "BackBlingCosmetic_15000003_Icon";
			public const string FlyCosmetic_16000003_Icon = "FlyCosmetic_16000003_Icon";
			public const string FlyCosmetic_16000001_Icon = "FlyCosmetic_16000001_Icon";
			public const string FlyCosmetic_16000002_Icon = "FlyCosmetic_16000002_Icon";
			public const string DanceCosmetic_12000001_Icon = "DanceCosmetic_12000001_Icon";
			public const string DanceCosmetic_12000002_Icon = "DanceCosmetic_12000002_Icon";
			public const string FootprintCometic_13000001_Icon = "FootprintCometic_13000001_Icon";
			public const string FootprintCometic_13000002_Icon = "FootprintCometic_13000002_Icon";
			public const string FootprintCometic_13000003_Icon = "FootprintCometic_13000003_Icon";
			public const string GlowCosmetic_10000001_Icon = "GlowCosmetic_10000001_Icon";
			public const string GlowCosmetic_10000003_Icon = "GlowCosmetic_10000003_Icon";
			public const string GlowCosmetic_10000002_Icon = "GlowCosmetic_10000002_Icon";
			public const string DanceCosmetic_12000003_Icon = "DanceCosmetic_12000003_Icon";
			public const string UI_Cosmetic_equip_icon_footprint = "UI-Cosmetic-equip-icon-footprint";
			public const string UI_Cosmetic_equip_icon_footprint_dark = "UI-Cosmetic-equip-icon-footprint-dark";
			public const string UI_Cosmetic_equip_icon_glow_dark = "UI-Cosmetic-equip-icon-glow-dark";
			public const string VFX_Cosmetic = "VFX-Cosmetic";
			public const string M_Fx_Ingame_add = "M_Fx_Ingame_add";
			public const string M_Fx_Ingame_mul = "M_Fx_Ingame_mul";
			public const string M_Fx_Menu_mul = "M_Fx_Menu_mul";
			public const string Tex_Fx_Cosmetic_footprint = "Tex_Fx_Cosmetic_footprint";
			public const string Tex_Fx_Cosmetic_footprint_leaf = "Tex_Fx_Cosmetic_footprint_leaf";
			public const string Tex_Fx_Cosmetic_footprint_spark = "Tex_Fx_Cosmetic_footprint_spark";
			public const string Tex_Fx_Cosmetic_footprint_star = "Tex_Fx_Cosmetic_footprint_star";
			public const string Tex_Fx_Cosmetic_glow_butterflies = "Tex_Fx_Cosmetic_glow_butterflies";
			public const string Tex_Fx_Cosmetic_glow_snowflake = "Tex_Fx_Cosmetic_glow_snowflake";
			public const string Tex_Fx_Cosmetic_glow_star = "Tex_Fx_Cosmetic_glow_star";
			public const string Tex_Fx_Glow = "Tex_Fx_Glow";
			/// <summary>
			/// Several numbers appear twice, once in a plain Fx_Cosmetic_ key and once in an
			/// Fx_Cosmetic_menu_ key (for example 13000001 with flowers). The two are separate
			/// strings, and the reader picks one by choosing the constant.
			/// </summary>
			public const string Fx_Cosmetic_13000001_flowers = "Fx_Cosmetic_13000001_flowers";
			public const string Fx_Cosmetic_13000002_musicnotes = "Fx_Cosmetic_13000002_musicnotes";
			public const string Fx_Cosmetic_13000003_star = "Fx_Cosmetic_13000003_star";
			public const string Fx_Cosmetic_menu_13000001_flowers = "Fx_Cosmetic_menu_13000001_flowers";
			public const string Fx_Cosmetic_menu_13000002_musicnotes = "Fx_Cosmetic_menu_13000002_musicnotes";
			public const string Fx_Cosmetic_menu_13000003_star = "Fx_Cosmetic_menu_13000003_star";
			public const string Fx_Cosmetic_10000001_butterflies = "Fx_Cosmetic_10000001_butterflies";
			public const string Fx_Cosmetic_10000002_star = "Fx_Cosmetic_10000002_star";
			public const string Fx_Cosmetic_10000003_snow = "Fx_Cosmetic_10000003_snow";
			public const string Fx_Cosmetic_menu_10000001_butterflies = "Fx_Cosmetic_menu_10000001_butterflies";
			public const string Fx_Cosmetic_menu_10000002_star = "Fx_Cosmetic_menu_10000002_star";
			public const string Fx_Cosmetic_menu_10000003_snow = "Fx_Cosmetic_menu_10000003_snow";
			/// <summary>
			/// Worked example: the value "Cosmetic-_0002_1" has a hyphen directly before an
			/// underscore. Both map to underscores in the identifier, giving the double underscore
			/// in Cosmetic__0002_1. The three keys here run 0002_1, 0001_2 and 0000_3, each a
			/// distinct string.
			/// </summary>
			public const string Cosmetic__0002_1 = "Cosmetic-_0002_1";
			public const string Cosmetic__0001_2 = "Cosmetic-_0001_2";
			public const string Cosmetic__0000_3 = "Cosmetic-_0000_3";
			public const string MiniCosmeticCardView = "MiniCosmeticCardView";
			public const string CosmeticProfileTypeImgConfig = "CosmeticProfileTypeImgConfig";
		}
		/// <summary>
		/// Groups the leaderboard keys. The numbered entries keep a four-digit index in both
		/// identifier and value, running 0000 to 0011 in order. Index 0005 is used twice:
		/// Leaderboard_0005_Hero and the later Leaderboard_0005_Hero_leaderboar_item are different
		/// strings.
		/// </summary>
		public sealed class GameFeatures_Leaderboard
		{
			public const string CommonLeaderboardItem = "CommonLeaderboardItem";
			public const string LeaderboardScreenPrefab = "LeaderboardScreenPrefab";
			public const string Leaderboard_0000_bg_pattern = "Leaderboard_0000_bg-pattern";
			public const string Leaderboard_0001_rank_bg = "Leaderboard_0001_rank-bg";
			public const string Leaderboard_0002_Top_Bg_Sign = "Leaderboard_0002_Top-Bg-Sign";
			/// <summary>
			/// The value ends with a hyphen ("Leaderboard_0003_Top-Bg-"), which the identifier
			/// mirrors with a trailing underscore. Inside the values, the index part uses
			/// underscores and the descriptive part uses hyphens.
			/// </summary>
			public const string Leaderboard_0003_Top_Bg_ = "Leaderboard_0003_Top-Bg-";
			public const string Leaderboard_0004_trophy = "Leaderboard_0004_trophy";
			public const string Leaderboard_0005_Hero = "Leaderboard_0005_Hero";
			public const string Leaderboard_0006_Victory = "Leaderboard_0006_Victory";
			public const string Leaderboard_0007_Tropjhy = "Leaderboard_0007_Tropjhy";
			public const string Leaderboard_0008_Selected_Tab = "Leaderboard_0008_Selected-Tab";
			public const string Leaderboard_0009_tab_Bg = "Leaderboard_0009_tab-Bg";
			public const string Leaderboard_0010_Right_Leaderboard = "Leaderboard_0010_Right-Leaderboard";
			public const string Leaderboard_0011_Leadboard = "Leaderboard_0011_Leadboard";
			public const string Leaderboard_Test_Avatar = "Leaderboard_Test_Avatar";
			/// <summary>
			/// The two VariantFromCommon keys are plain strings like the rest. Nothing here links
			/// them to CommonLeaderboardItem beyond the shared wording in their names.
			/// </summary>
			public const string MinionLeaderboardItem_VariantFromCommon = "MinionLeaderboardItem_VariantFromCommon";
			public const string TrophyLeaderboardItem_VariantFromCommon = "TrophyLeaderboardItem_VariantFromCommon";
			public const string Leaderboard_0005_Hero_leaderboar_item = "Leaderboard_0005_Hero_leaderboar_item";
		}
		/// <summary>
		/// Groups the home-menu keys. Several names read like timing or easing settings (Delay,
		/// Duration, Ease, RotateChange), but each member is only a string key. No number, curve or
		/// other value is stored in this class.
		/// </summary>
		public sealed class GameFeatures_HomeMenu
		{
			public const string HomeMenuItemDelay = "HomeMenuItemDelay";
			public const string HomeMenuItemFadeDuration = "HomeMenuItemFadeDuration";
			public const string HomeMenuItemRotateChange = "HomeMenuItemRotateChange";
			public const string HomeMenuBGMat = "HomeMenuBGMat";
			/// <summary>
			/// The LobbyMenu keys are numbered 0001 to 0008 with no 0000 entry. The index is part
			/// of each value, so changing a number changes the key.
			/// </summary>
			public const string LobbyMenu_0001_Achievement = "LobbyMenu_0001_Achievement";
			public const string LobbyMenu_0002_News = "LobbyMenu_0002_News";
			public const string LobbyMenu_0003_Guild = "LobbyMenu_0003_Guild";
			public const string LobbyMenu_0004_Leaderboard = "LobbyMenu_0004_Leaderboard";
			public const string LobbyMenu_0005_butotn = "LobbyMenu_0005_butotn";
			/// <summary>
			/// The value spells this key with hyphens ("Vector-Smart-Object-copy-5") after the
			/// underscore-separated index prefix. Only the identifier uses underscores throughout.
			/// </summary>
			public const string LobbyMenu_0006_Vector_Smart_Object_copy_5 = "LobbyMenu_0006_Vector-Smart-Object-copy-5";
			public const string LobbyMenu_0007_LobbyIcon = "LobbyMenu_0007_LobbyIcon";
			public const string LobbyMenu_0008_Setting = "LobbyMenu_0008_Setting";
			public const string HomeMenuItemEaseGoIn = "HomeMenuItemEaseGoIn";
			public const string HomeMenuItemShakeInDelay = "HomeMenuItemShakeInDelay";
			public const string HomeMenuItemShakeInDuration = "HomeMenuItemShakeInDuration";
			public const string HomeMenuItemEaseGoOut = "HomeMenuItemEaseGoOut";
			public const string HomeMenuItemFadeOutDelay = "HomeMenuItemFadeOutDelay";
			public const string HomeMenuItemMoveOutDelay = "HomeMenuItemMoveOutDelay";
			public const string HomeMenuItemMoveOutDuration = "HomeMenuItemMoveOutDuration";
			public const string HomeMenuItemShakeOutDelay = "HomeMenuItemShakeOutDelay";
			public const string HomeMenuItemShakeOutDuration = "HomeMenuItemShakeOutDuration";
			public const string HomeMenuPopup = "HomeMenuPopup";
		}
		/// <summary>
		/// Groups the box-opening keys. This nested class name starts with GameFeature_ (singular),
		/// while the cosmetic, leaderboard, home-menu and settings groups start with GameFeatures_.
		/// Code must spell the class name exactly as declared, because C# treats the two spellings
		/// as different identifiers. The keys mix prefixes such as Anim_, Fx_, Tex_, M_, snd_ and
		/// SFX and are not sorted.
		/// </summary>
		public sealed class GameFeature_OpenBox
		{
			public const string D_Fx_UI_Menu_glow = "D_Fx_UI_Menu_glow";
			public const string snd_gui_playbtn = "snd_gui_playbtn";
			public const string Anim_OpenHero_Highlight = "Anim_OpenHero_Highlight";
			public const string Anim_OpenBox_Idle = "Anim_OpenBox_Idle";
			public const string BoxResourceConfigContainerAsset = "BoxResourceConfigContainerAsset";
			public const string snd_box_spin_legend = "snd_box_spin_legend";
			public const string Character_Metal_Map = "Character_Metal_Map";
			public const string Fx_UI_Openbox_Common = "Fx_UI_Openbox_Common";
			public const string M_Card_Cosmetic_Common = "M_Card_Cosmetic_Common";
			public const string Tex_Fx_UI_menu_flare_blue = "Tex_Fx_UI_menu_flare_blue";
			public const string Box_Cosmetic = "Box_Cosmetic";
			public const string Tex_Card_Cosmetic_Common_Metallic = "Tex_Card_Cosmetic_Common_Metallic";
			public const string D_Fx_UI_Menu_flame_ring = "D_Fx_UI_Menu_flame_ring";
			public const string M_Card_Legend = "M_Card_Legend";
			public const string Tex_Fx_UI_Menu_Electricity = "Tex_Fx_UI_Menu_Electricity";
			public const string Anim_OpenHero_Rotate_common = "Anim_OpenHero_Rotate_common";
			public const string Fx_OpeningHero_common = "Fx_OpeningHero_common";
			public const string Tex_Fx_UI_Menu_spark_tris = "Tex_Fx_UI_Menu_spark_tris";
			/// <summary>
			/// The value contains a space ("Tex_Fx_UI_Menu_Explosion_blast 1"), which the
			/// identifier shows as an underscore.
			/// </summary>
			public const string Tex_Fx_UI_Menu_Explosion_blast_1 = "Tex_Fx_UI_Menu_Explosion_blast 1";
			public const string M_Box_Cosmetic = "M_Box_Cosmetic";
			public const string Card02_Menu = "Card02_Menu";
			public const string Tex_Box_Cosmetic_Menu = "Tex_Box_Cosmetic_Menu";
			public const string Tex_Card_Cosmetic_Epic_Menu = "Tex_Card_Cosmetic_Epic_Menu";
			/// <summary>
			/// AC_OpenHero_Shop and the later AC_OpenHeroShop differ only by one underscore in
			/// their values, so they are two separate keys. AC_OpenHero is a third.
			/// </summary>
			public const string AC_OpenHero_Shop = "AC_OpenHero_Shop";
			public const string Card01_Menu_Metallic = "Card01_Menu_Metallic";
			public const string Anim_OpenHero_Idle = "Anim_OpenHero_Idle";
			public const string M_Card_Common = "M_Card_Common";
			public const string AC_OpenHero = "AC_OpenHero";
			public const string Tex_Card_Cosmetic_Legend_Menu = "Tex_Card_Cosmetic_Legend_Menu";
			public const string Tex_Fx_UI_menu_flare_yellow = "Tex_Fx_UI_menu_flare_yellow";
			public const string snd_box_open_epic = "snd_box_open_epic";
			public const string Fx_OpeningHero_epic = "Fx_OpeningHero_epic";
			public const string M_Card_Cosmetic_Legend = "M_Card_Cosmetic_Legend";
			public const string Tex_Card_Cosmetic_Common_Emit = "Tex_Card_Cosmetic_Common_Emit";
			public const string TL_Demo = "TL_Demo";
			public const string snd_box_chargingcrack = "snd_box_chargingcrack";
			public const string Card03_Menu = "Card03_Menu";
			public const string Tex_Fx_UI_menu_orb_cracks_blue = "Tex_Fx_UI_menu_orb_cracks_blue";
			public const string snd_box_spin_commonepic = "snd_box_spin_commonepic";
			/// <summary>
			/// The value ends in " 2" with a space. Together with OpenBox_HeroRarityUIConfig and
			/// OpenBox_HeroRarityUIConfig_3 (value ending " 3") below, this gives three distinct
			/// strings that share one stem.
			/// </summary>
			public const string OpenBox_HeroRarityUIConfig_2 = "OpenBox_HeroRarityUIConfig 2";
			public const string Anim_OpenHero_Rotate_legendary = "Anim_OpenHero_Rotate_legendary";
			public const string Fx_OpeningHero_legendary = "Fx_OpeningHero_legendary";
			public const string Anim_OpenHero_Idle_Shop = "Anim_OpenHero_Idle_Shop";
			public const string imgBackground_box_cosmetic = "imgBackground_box_cosmetic";
			/// <summary>
			/// Compare with Tex_Fx_UI_sparkle_1 below: this value is "Tex_Fx_UI_sparkle1" with no
			/// separator, while that one is "Tex_Fx_UI_sparkle 1" with a space. The identifiers
			/// differ by one underscore and the values by one space.
			/// </summary>
			public const string Tex_Fx_UI_sparkle1 = "Tex_Fx_UI_sparkle1";
			public const string Anim_OpenHero_Confirm_Shop = "Anim_OpenHero_Confirm_Shop";
			public const string Fx_UI_Openbox_Legendary = "Fx_UI_Openbox_Legendary";
			public const string Anim_OpenHero_Rotate_epic = "Anim_OpenHero_Rotate_epic";
			public const string Anim_OpenHero_RotateLoop_Shop = "Anim_OpenHero_RotateLoop_Shop";
			public const string snd_box_open_legend = "snd_box_open_legend";
			public const string Anim_OpenHero_Rotate_epic_Shop = "Anim_OpenHero_Rotate_epic_Shop";
			public const string Tex_Fx_UI_sparkle3 = "Tex_Fx_UI_sparkle3";
			public const string Anim_OpenHero_Highlight_Shop = "Anim_OpenHero_Highlight_Shop";
			public const string sprBg_Title_Left = "sprBg_Title_Left";
			public const string SFXBoxExplode = "SFXBoxExplode";
			public const string Tex_Fx_UI_menu_openbox_crack_yellow = "Tex_Fx_UI_menu_openbox_crack_yellow";
			public const string imgBG_unlockHero_legendtemp = "imgBG_unlockHero_legendtemp";
			public const string OpenRewardScreen = "OpenRewardScreen";
			public const string Robot_dummy_big = "Robot_dummy_big";
			public const string M_Fx_UI_OpenBox_add = "M_Fx_UI_OpenBox_add";
			/// <summary>
			/// The identifier's underscore stands for a space in the value. This string does not
			/// equal Tex_Fx_UI_sparkle1 above, and neither equals plain Tex_Fx_UI_sparkle.
			/// </summary>
			public const string Tex_Fx_UI_sparkle_1 = "Tex_Fx_UI_sparkle 1";
			public const string AC_OpenBox = "AC_OpenBox";
			public const string Card_Cosmetic = "Card_Cosmetic";
			public const string snd_box_open_common = "snd_box_open_common";
			public const string Text_Card_Cosmetic_Epic_Metallic = "Text_Card_Cosmetic_Epic_Metallic";
			public const string OpenBox_HeroRarityUIConfig_3 = "OpenBox_HeroRarityUIConfig 3";
			public const string Card01_Menu_Emit = "Card01_Menu_Emit";
			public const string Tex_Fx_UI_menu_flare_red = "Tex_Fx_UI_menu_flare_red";
			public const string Tex_Fx_UI_menu_orb_cracks_red = "Tex_Fx_UI_menu_orb_cracks_red";
			public const string snd_box_appear = "snd_box_appear";
			public const string AC_OpenHeroShop = "AC_OpenHeroShop";
			public const string Tex_Card_Cosmetic_Common_menu = "Tex_Card_Cosmetic_Common_menu";
			public const string Fx_OpeningHero_common_small = "Fx_OpeningHero_common_small";
			/// <summary>
			/// snd_box_explode and SFXBoxExplode are separate strings, as are SFXBoxDrop and
			/// SFXBoxCracking against the snd_box_ keys. A shared word in two names does not make
			/// their values equal.
			/// </summary>
			public const string snd_box_explode = "snd_box_explode";
			/// <summary>
			/// Short values such as "Loading", "Card", "Image", "Icon", "flat" and "star" carry no
			/// feature prefix. The nested class scopes only the C# identifier, not the string, so
			/// the value alone is plain text with no group in it.
			/// </summary>
			public const string Loading = "Loading";
			public const string spr_btn_blue_small_vth = "spr_btn_blue_small_vth";
			public const string Character_Metal = "Character_Metal";
			public const string Anim_OpenHero_Rotate_legendary_Shop = "Anim_OpenHero_Rotate_legendary_Shop";
			public const string Anim_OpenHero_RotateLoop = "Anim_OpenHero_RotateLoop";
			public const string Tex_Box_Cosmetic_Emit = "Tex_Box_Cosmetic_Emit";
			public const string Card01_Menu = "Card01_Menu";
			public const string Anim_OpenBox_Drop = "Anim_OpenBox_Drop";
			public const string Tex_Fx_UI_sparkle4 = "Tex_Fx_UI_sparkle4";
			public const string Fx_UI_Openbox_Event = "Fx_UI_Openbox_Event";
			public const string Fx_UI_Openbox_Epic = "Fx_UI_Openbox_Epic";
			public const string Card = "Card";
			public const string Anim_OpenBox_Idle_Staic = "Anim_OpenBox_Idle_Staic";
			public const string Character_Metal_Emit_Map_Official = "Character_Metal_Emit_Map_Official";
			public const string Image = "Image";
			public const string Anim_OpenBox_Open = "Anim_OpenBox_Open";
			public const string M_Card_Epic = "M_Card_Epic";
			public const string Tex_Box_Cosmetic_Metalic = "Tex_Box_Cosmetic_Metalic";
			public const string M_Card_Cosmetic_Epic = "M_Card_Cosmetic_Epic";
			public const string SFXBoxDrop = "SFXBoxDrop";
			public const string Tex_Fx_UI_sparkle = "Tex_Fx_UI_sparkle";
			public const string imgBG_unlockHero_legend = "imgBG_unlockHero_legend";
			public const string Anim_OpenHero_Confirm = "Anim_OpenHero_Confirm";
			public const string SFXBoxCracking = "SFXBoxCracking";
			public const string Anim_OpenHero_Rotate_common_Shop = "Anim_OpenHero_Rotate_common_Shop";
			public const string OpenBox_HeroRarityUIConfig = "OpenBox_HeroRarityUIConfig";
			public const string Tex_Fx_UI_sparkle2 = "Tex_Fx_UI_sparkle2";
			public const string CommonBoxConfig = "CommonBoxConfig";
			/// <summary>
			/// From here the values use hyphens ("charater-flat", "box-triangles-4") while the
			/// identifiers use underscores. The numbered box and charater keys run 2 to 4 next to
			/// an unnumbered base key, each a distinct string.
			/// </summary>
			public const string flat = "flat";
			public const string charater_flat = "charater-flat";
			public const string box_triangles_4 = "box-triangles-4";
			public const string flat_top = "flat-top";
			public const string box_triangles = "box-triangles";
			public const string charater_triangles_4 = "charater-triangles-4";
			public const string charater_triangles = "charater-triangles";
			public const string box_triangles_3 = "box-triangles-3";
			public const string charater_triangles_3 = "charater-triangles-3";
			public const string box_triangles_2 = "box-triangles-2";
			public const string flat_bottom = "flat-bottom";
			public const string star = "star";
			public const string charater_triangles_2 = "charater-triangles-2";
			/// <summary>
			/// Both Rounded_Rectangle keys keep hyphens and the number inside their values, for
			/// example "Rounded-Rectangle-515".
			/// </summary>
			public const string Rounded_Rectangle_2492_copy = "Rounded-Rectangle-2492-copy";
			public const string Icon = "Icon";
			public const string Rounded_Rectangle_515 = "Rounded-Rectangle-515";
			public const string Shape_14 = "Shape-14";
			public const string OpenBoxCharacterContainer = "OpenBoxCharacterContainer";
			public const string OpenBox_CosmeticRarityColorConfigBG = "OpenBox_CosmeticRarityColorConfigBG";
			public const string OpenBox_CosmeticRarityColorConfigCorner = "OpenBox_CosmeticRarityColorConfigCorner";
			public const string OpenBox_CosmeticRarityCardSpriteConfig = "OpenBox_CosmeticRarityCardSpriteConfig";
			public const string ImgLegendaryCard = "ImgLegendaryCard";
			public const string Rivals_Box = "Rivals_Box";
			public const string Box_Cosmetic_rivals = "Box_Cosmetic_rivals";
			public const string Tex_Cosmetic_Box_ESM = "Tex_Cosmetic_Box_ESM";
			public const string Tex_Cosmetic_Box_ColorID = "Tex_Cosmetic_Box_ColorID";
			/// <summary>
			/// The value "Box_Cosmetic 1" has a space before the digit. It differs from
			/// Box_Cosmetic above ("Box_Cosmetic") and from Box_Cosmetic_rivals.
			/// </summary>
			public const string Box_Cosmetic_1 = "Box_Cosmetic 1";
			public const string M_Box_Cosmetic_rivals = "M_Box_Cosmetic_rivals";
			public const string SFXItemCollect = "SFXItemCollect";
			public const string OpenBox_HeroRaritySkinNameConfig = "OpenBox_HeroRaritySkinNameConfig";
			public const string Emotes_bubble = "Emotes-bubble";
		}
		/// <summary>
		/// Groups the settings keys. Most values use the lowercase "ui-setting-" prefix with
		/// hyphens. The casing after the prefix varies (ui_setting_Button and ui_setting_button_2
		/// differ in the letter B), and both identifier and value keep that case, so only the exact
		/// capitalisation matches.
		/// </summary>
		public sealed class GameFeatures_Setting
		{
			public const string toggleSetting = "toggleSetting";
			public const string ui_setting_arrow = "ui-setting-arrow";
			public const string ui_setting_bar_2 = "ui-setting-bar-2";
			public const string ui_setting_bar = "ui-setting-bar";
			public const string ui_setting_BG_hexagon = "ui-setting-BG-hexagon";
			public const string ui_setting_BG_language_2 = "ui-setting-BG-language-2";
			public const string ui_setting_BG_language = "ui-setting-BG-language";
			public const string ui_setting_bg_setting = "ui-setting-bg-setting";
			public const string ui_setting_BG = "ui-setting-BG";
			public const string ui_setting_button_2 = "ui-setting-button-2";
			public const string ui_setting_button_3 = "ui-setting-button-3";
			public const string ui_setting_button_black_blue = "ui-setting-button-black-blue";
			public const string ui_setting_button_key = "ui-setting-button-key";
			public const string ui_setting_button_language_choose = "ui-setting-button-language-choose";
			/// <summary>
			/// Values in this group mix hyphen and underscore separators, for example
			/// "ui-setting-Button-language" here and "ui-setting-Discord_icon" below. The
			/// underscore inside such a value is kept as is.
			/// </summary>
			public const string ui_setting_Button_language = "ui-setting-Button-language";
			public const string ui_setting_button_yellow_2 = "ui-setting-button-yellow-2";
			public const string ui_setting_button_yellow = "ui-setting-button-yellow";
			public const string ui_setting_Button = "ui-setting-Button";
			public const string ui_setting_circle_2 = "ui-setting-circle-2";
			public const string ui_setting_circle_3 = "ui-setting-circle-3";
			public const string ui_setting_circle = "ui-setting-circle";
			public const string ui_setting_Discord_icon = "ui-setting-Discord_icon";
			public const string ui_setting_Facebook_icon = "ui-setting-Facebook_icon";
			public const string ui_setting_icon_i = "ui-setting-icon-i";
			public const string ui_setting_icon_mic = "ui-setting-icon-mic";
			public const string ui_setting_icon_music = "ui-setting-icon-music";
			public const string ui_setting_icon_sound = "ui-setting-icon-sound";
			public const string ui_setting_icon = "ui-setting-icon";
			public const string ui_setting_logo = "ui-setting-logo";
			public const string ui_setting_red = "ui-setting-red";
			public const string ui_setting_tab_2 = "ui-setting-tab-2";
			public const string ui_setting_Theta_Arena_Logo = "ui-setting-Theta-Arena-Logo";
			public const string ui_setting_title = "ui-setting-title";
			public const string ui_setting_twitter_icon = "ui-setting-twitter_icon";
			/// <summary>
			/// This key's value has no "ui-setting-" prefix, unlike the icon keys above it.
			/// </summary>
			public const string Youtube_icon = "Youtube_icon";
			public const string SettingScreenPrefab = "SettingScreenPrefab";
			public const string ui_setting_Slider_trail = "ui-sưetting-Slider-trail";
			public const string PURegister_TempSetting_popup = "PURegister_TempSetting_popup";
			/// <summary>
			/// The value is "ui-setting-button-3 1" with a space. It is distinct from
			/// ui_setting_button_3 ("ui-setting-button-3"), though the identifiers differ only by
			/// the "_1" suffix.
			/// </summary>
			public const string ui_setting_button_3_1 = "ui-setting-button-3 1";
		}
		/// <summary>
		/// Groups the game-loading keys. The class name again uses the singular GameFeature_
		/// prefix, like the box-opening group, and must be spelled that way wherever it is
		/// referenced.
		/// </summary>
		public sealed class GameFeature_LoadingGame
		{
			public const string ui_loading_game_BG_Icon_Tip = "ui-loading-game-BG-Icon-Tip";
			public const string ui_loading_game_Bg_icon = "ui-loading-game-Bg-icon";
			public const string ui_loading_game_Bg_name = "ui-loading-game-Bg-name";
			public const string ui_loading_game_cloud = "ui-loading-game-cloud";
			/// <summary>
			/// The five map-thumbnail keys share one prefix and the "-toy" ending, and differ only
			/// in the segment between. Code that assembles one of these strings instead of using
			/// the constant must reproduce that segment exactly, including its capitals.
			/// </summary>
			public const string ui_loading_game_map_thumbnail_GLRL_toy = "ui-loading-game-map-thumbnail-GLRL-toy";
			public const string ui_loading_game_map_thumbnail_HP_toy = "ui-loading-game-map-thumbnail-HP-toy";
			public const string ui_loading_game_map_thumbnail_LD_toy = "ui-loading-game-map-thumbnail-LD-toy";
			public const string ui_loading_game_map_thumbnail_OR_toy = "ui-loading-game-map-thumbnail-OR-toy";
			public const string ui_loading_game_map_thumbnail_TF_toy = "ui-loading-game-map-thumbnail-TF-toy";
			public const string FlowLoadingGame = "FlowLoadingGame";
			/// <summary>
			/// The value contains a space ("LoadingSoundManagerPrefab Variant"), shown as an
			/// underscore in the identifier.
			/// </summary>
			public const string LoadingSoundManagerPrefab_Variant = "LoadingSoundManagerPrefab Variant";
		}
	}
}
