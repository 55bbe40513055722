/*
 * Holds string keys as compile-time constants, sorted into nested sealed classes under
 * AddressableKey, with no methods, fields or state. Other code uses the keys by name. Each
 * identifier mirrors its value: spaces and hyphens become underscores, and slashes, dots and
 * parentheses are dropped. A leading underscore is added where the value starts with a digit, so
 * the literal text, not the identifier, is the exact key. Because the members are const, C# copies
 * their text into every assembly that references them at compile time, so a changed value only
 * reaches callers once those callers are rebuilt.
 */
namespace Quarito.CodeGen.Addressables
{
    public sealed partial class AddressableKey
    {
        public sealed partial class Built_In_Data
        		{
        			/// <summary>
        			/// Both values here contain only letters, so each identifier is identical to
        			/// its value. The underscores in Built_In_Data belong to the type name, and
        			/// callers must write them, as in AddressableKey.Built_In_Data.Resources.
        			/// </summary>
        			public const string Resources = "Resources"; 
				public const string EditorSceneList = "EditorSceneList"; 
		}
        public sealed partial class CommonAssets
        		{
        			/// <summary>
        			/// Values in this class take two forms: project-relative paths starting with
        			/// "Assets/" or "Packages/", and bare names. For a path, the identifier joins
        			/// the folder segments. Here the slashes and the dot are removed and the hyphen
        			/// becomes an underscore, which gives
        			/// AssetsAssetResourcesFontsOXANIUM_EXTRABOLDTTF. The value keeps the file
        			/// name's exact case, uppercase extension included. Default C# string equality
        			/// is case-sensitive, so changing the case changes the key.
        			/// </summary>
        			public const string AssetsAssetResourcesFontsOXANIUM_EXTRABOLDTTF = "Assets/AssetResources/Fonts/OXANIUM-EXTRABOLD.TTF"; 
				/// <summary>
				/// Shares its folder prefix with the key above, and only the file-name part tells
				/// them apart. Its mixed case, including the lowercase extension, is kept as
				/// written in both the identifier and the value.
				/// </summary>
				public const string AssetsAssetResourcesFontsOxanium_SemiBoldttf = "Assets/AssetResources/Fonts/Oxanium-SemiBold.ttf"; 
				public const string AssetsGameFeaturesAdminToolPrefabsNewAdminManagerprefab = "Assets/GameFeatures/AdminTool/Prefabs/NewAdminManager.prefab"; 
				/// <summary>
				/// A value that already begins with an underscore keeps it, so this identifier
				/// equals its value. This differs from _2Dfx_Mul below, where the underscore is
				/// added only because the value starts with a digit.
				/// </summary>
				public const string _whiteRoundSquare = "_whiteRoundSquare"; 
				public const string _whiteSquare = "_whiteSquare"; 
				public const string BtnBlueSliceMenuLoading = "BtnBlueSliceMenuLoading"; 
				/// <summary>
				/// "TMP_SDF-Mobile" becomes TMP_SDF_Mobile, so the identifier no longer shows which
				/// underscores were hyphens in the value. Read the literal to know the exact key.
				/// </summary>
				public const string TMP_SDF_Mobile = "TMP_SDF-Mobile"; 
				public const string ui_minion_icon = "ui-minion-icon"; 
				public const string AssetsAssetResourcesGamefeel_ResourcesModel_ResourcesCharacter_Rimlightshader = "Assets/AssetResources/Gamefeel-Resources/Model-Resources/Character_Rimlight.shader"; 
				/// <summary>
				/// A C# identifier cannot begin with a digit, so "2Dfx_Mul" is exposed as
				/// _2Dfx_Mul. The next two keys and the medal keys further down get their leading
				/// underscore the same way.
				/// </summary>
				public const string _2Dfx_Mul = "2Dfx_Mul"; 
				public const string _2Dfx_ZTest_add = "2Dfx_ZTest_add"; 
				public const string _2Dfx_ZTest_mul = "2Dfx_ZTest_mul"; 
				/// <summary>
				/// The space becomes an underscore and both parentheses are dropped, so "Unlit
				/// (Custom)" maps to Unlit_Custom. Adding a value such as "Unlit Custom" to this
				/// class would map to the same identifier, and the class would stop compiling
				/// because two members cannot share a name.
				/// </summary>
				public const string Unlit_Custom = "Unlit (Custom)"; 
				public const string VertexLit_customLighting = "VertexLit_customLighting"; 
				public const string VertexLit_customLighting_metalic = "VertexLit_customLighting_metalic"; 
				/// <summary>
				/// This path sits under Packages/ rather than Assets/. The dots in the package
				/// folder name and in the .asset extension are removed, and the space in "6D Shake"
				/// becomes an underscore, which yields
				/// PackagescomunitycinemachinePresetsNoise6D_Shakeasset.
				/// </summary>
				public const string PackagescomunitycinemachinePresetsNoise6D_Shakeasset = "Packages/com.unity.cinemachine/Presets/Noise/6D Shake.asset"; 
				public const string icon_512 = "icon_512"; 
				public const string SoundManagerPrefab = "SoundManagerPrefab"; 
				public const string SkinConfig = "SkinConfig"; 
				public const string GameConfigs = "GameConfigs"; 
				public const string PBR_environment = "PBR-environment"; 
				public const string PBR_character_normal = "PBR-character-normal"; 
				public const string Texture_Alpha = "Texture_Alpha"; 
				/// <summary>
				/// The digit run after the prefix is only part of the text; no separate numeric
				/// value is exposed. Keys of this shape are spread through the class rather than
				/// grouped, so FlyCosmetic_16000002_Config and FlyCosmetic_16000003_Config appear
				/// well below this block.
				/// </summary>
				public const string GlowCosmetic_10000001_Config = "GlowCosmetic_10000001_Config"; 
				public const string GlowCosmetic_10000002_Config = "GlowCosmetic_10000002_Config"; 
				public const string GlowCosmetic_10000003_Config = "GlowCosmetic_10000003_Config"; 
				public const string FootprintCometic_13000001_Config = "FootprintCometic_13000001_Config"; 
				public const string FootprintCometic_13000002_Config = "FootprintCometic_13000002_Config"; 
				public const string FootprintCometic_13000003_Config = "FootprintCometic_13000003_Config"; 
				public const string DanceCosmetic_12000001_Config = "DanceCosmetic_12000001_Config"; 
				public const string DanceCosmetic_12000002_Config = "DanceCosmetic_12000002_Config"; 
				public const string DanceCosmetic_12000003_Config = "DanceCosmetic_12000003_Config"; 
				public const string BackBlingCosmetic_15000001_Config = "BackBlingCosmetic_15000001_Config"; 
				public const string FlyCosmetic_16000001_Config = "FlyCosmetic_16000001_Config"; 
				public const string ButtonPlaySound = "ButtonPlaySound"; 
				public const string ButtonSound1 = "ButtonSound1"; 
				public const string snd_ui_tap_swap_v2 = "snd_ui_tap_swap_v2"; 
				public const string snd_ui_btn_2 = "snd_ui_btn_2"; 
				public const string ButtonSwapSound = "ButtonSwapSound"; 
				public const string BackButtonSound = "BackButtonSound"; 
				public const string snd_ui_back = "snd_ui_back"; 
				public const string snd_btn_play = "snd_btn_play"; 
				public const string ButtonSelectSound = "ButtonSelectSound"; 
				public const string MainAudioMixer = "MainAudioMixer"; 
				public const string snd_ui_btn_1 = "snd_ui_btn_1"; 
				public const string ButtonSound2 = "ButtonSound2"; 
				public const string perlin = "perlin"; 
				/// <summary>
				/// Declaration order has no effect on constants. A key placed here behaves the same
				/// as one placed next to its related keys, so new keys can go anywhere in the
				/// class.
				/// </summary>
				public const string FlyCosmetic_16000002_Config = "FlyCosmetic_16000002_Config"; 
				/// <summary>
				/// Each medal value starts with a numeric prefix and a hyphen, so each identifier
				/// gains a leading underscore. The prefixes are only text, and the declaration
				/// order here does not follow them. Compared as strings, "010-" and "011-" come
				/// before "02-", because their second characters are '1' and '2'.
				/// </summary>
				public const string _02_Medal_Ranking_Recruit = "02-Medal-Ranking-Recruit"; 
				public const string _04_Medal_Ranking_Bronze = "04-Medal-Ranking-Bronze"; 
				public const string _06_Medal_Ranking_Gold = "06-Medal-Ranking-Gold"; 
				public const string _09_Medal_Ranking_Master = "09-Medal-Ranking-Master"; 
				public const string _01_Medal_Ranking_Tutorial = "01-Medal-Ranking-Tutorial"; 
				public const string _05_Medal_Ranking_Sliver = "05-Medal-Ranking-Sliver"; 
				public const string _08_Medal_Ranking_Diamond = "08-Medal-Ranking-Diamond"; 
				/// <summary>
				/// The space in "Super Champion" becomes an underscore, just as the hyphens do. The
				/// identifier therefore hides that this value mixes hyphens with a space.
				/// </summary>
				public const string _011_Medal_Ranking_Super_Champion = "011-Medal-Ranking-Super Champion"; 
				public const string _010_Medal_Ranking_Champion = "010-Medal-Ranking-Champion"; 
				public const string _03_Medal_Ranking_Private = "03-Medal-Ranking-Private"; 
				public const string _07_Medal_Ranking_Platinum = "07-Medal-Ranking-Platinum"; 
				public const string UI_Trophy_icon = "UI-Trophy-icon"; 
				public const string TrophySpriteConfig = "TrophySpriteConfig"; 
				public const string BackBlingCosmetic_15000003_Config = "BackBlingCosmetic_15000003_Config"; 
				public const string BackBlingCosmetic_15000002_Config = "BackBlingCosmetic_15000002_Config"; 
				public const string UI_Minion_top_left = "UI-Minion-top-left"; 
				public const string CosmeticProfileItemResource = "CosmeticProfileItemResource"; 
				public const string TestCosmeticProfileOnly = "TestCosmeticProfileOnly"; 
				public const string CurrencyIconSprConfig = "CurrencyIconSprConfig"; 
				/// <summary>
				/// Each of the three hyphens in "Enhancer---Shadow" becomes its own underscore,
				/// which gives a triple underscore. The mapping replaces one character with one
				/// character and does not collapse runs.
				/// </summary>
				public const string icon_0000_Enhancer___Shadow = "icon_0000_Enhancer---Shadow"; 
				public const string UI_Common_Rival_box = "UI_Common_Rival_box"; 
				public const string UI_Common_Btn_Yellow = "UI_Common_Btn_Yellow"; 
				public const string UI_Common_Btn1 = "UI_Common_Btn1"; 
				public const string UI_Common_Btn_Dark = "UI_Common_Btn_Dark"; 
				public const string UI_Common_Btn_Green = "UI_Common_Btn_Green"; 
				public const string UI_Common_Btn2 = "UI_Common_Btn2"; 
				public const string UI_Common_Btn_Blue = "UI_Common_Btn_Blue"; 
				public const string UI_Common_Btn_X_btn = "UI_Common_Btn_X-btn"; 
				public const string UI_Common_Btn_Gray = "UI_Common_Btn_Gray"; 
				public const string UI_Common_Btn_red = "UI_Common_Btn_red"; 
				public const string UI_Common_Popup_BG = "UI_Common_Popup_BG"; 
				public const string UI_Common_Popup_Title_BG = "UI_Common_Popup_Title_BG"; 
				/// <summary>
				/// Path keys for prefabs sit beside bare-name keys in the same class. Whether a
				/// value is a path or a bare name is therefore decided entry by entry, not by the
				/// class.
				/// </summary>
				public const string AssetsGameFeaturesLoadingLoadingStartPrefabsDefaultUIContainerprefab = "Assets/GameFeatures/Loading/LoadingStart/Prefabs/DefaultUIContainer.prefab"; 
				public const string LoadingGameTutorial = "LoadingGameTutorial"; 
				public const string AssetsGameFeaturesLoadingLoadingStartPrefabsLoadingSceneprefab = "Assets/GameFeatures/Loading/LoadingStart/Prefabs/LoadingScene.prefab"; 
				public const string AssetsGameFeaturesLoadingPreloadingPrefabsobjPreloadingprefab = "Assets/GameFeatures/Loading/Preloading/Prefabs/objPreloading.prefab"; 
				public const string SystemRewardProcessor = "SystemRewardProcessor"; 
				public const string DefaultToast = "DefaultToast"; 
				public const string ThetanAnalyticAsset = "ThetanAnalyticAsset"; 
				public const string UI_Common_Popup_Bot_BG = "UI_Common_Popup_Bot_BG"; 
				public const string UI_Common_slice_round_BG = "UI_Common_slice_round_BG"; 
				public const string _whiteCirlce = "_whiteCirlce"; 
				public const string Shadow = "Shadow"; 
				public const string UI_Common_Common_Handler = "UI-Common-Common-Handler"; 
				public const string UI_Common_Epic_Handler = "UI-Common-Epic-Handler"; 
				public const string UI_Common_Common_BG = "UI-Common-Common-BG"; 
				public const string UI_Common_Legen_Handler = "UI-Common-Legen-Handler"; 
				public const string UI_Common_Btn_Gray2 = "UI_Common_Btn_Gray2"; 
				public const string UI_Common_Legen_BG = "UI-Common-Legen-BG"; 
				public const string UI_Common_Epic_BG = "UI-Common-Epic-BG"; 
				public const string FlyCosmetic_16000003_Config = "FlyCosmetic_16000003_Config"; 
				public const string BoxSprIconConfig = "BoxSprIconConfig"; 
				public const string UI_Common_Arrow_Scroll = "UI-Common-Arrow-Scroll"; 
				public const string _whiteSoftRoundSquare = "_whiteSoftRoundSquare"; 
				public const string UI_Common_Btn_LightBlue = "UI_Common_Btn_LightBlue"; 
				public const string DefaultModalBackdrop = "DefaultModalBackdrop"; 
				/// <summary>
				/// These five map icon paths differ only in the two-to-four-letter code before
				/// ".png". Because the dot is dropped, each identifier runs the code straight into
				/// "png", as in ui_map_icon_HPpng or ui_map_icon_GLRLpng.
				/// </summary>
				public const string AssetsGameFeaturesMapConfigTexturesui_map_icon_HPpng = "Assets/GameFeatures/MapConfig/Textures/ui-map-icon-HP.png"; 
				public const string AssetsGameFeaturesMapConfigTexturesui_map_icon_GLRLpng = "Assets/GameFeatures/MapConfig/Textures/ui-map-icon-GLRL.png"; 
				public const string AssetsGameFeaturesMapConfigTexturesui_map_icon_LDpng = "Assets/GameFeatures/MapConfig/Textures/ui-map-icon-LD.png"; 
				public const string AssetsGameFeaturesMapConfigTexturesui_map_icon_TFpng = "Assets/GameFeatures/MapConfig/Textures/ui-map-icon-TF.png"; 
				public const string AssetsGameFeaturesMapConfigTexturesui_map_icon_ORpng = "Assets/GameFeatures/MapConfig/Textures/ui-map-icon-OR.png"; 
				public const string AlphaVertexPanner = "AlphaVertexPanner"; 
				public const string SFX_BGM_BattleEnd = "SFX_BGM_BattleEnd"; 
				public const string Bear_Mask_Transition = "Bear-Mask-Transition"; 
				public const string MaskTransitionPrefab = "MaskTransitionPrefab"; 
				public const string ContentFadeTransitionPrefab = "ContentFadeTransitionPrefab"; 
				public const string Swipe_Transition = "Swipe-Transition"; 
				public const string SwipeTransitionPrefab = "SwipeTransitionPrefab"; 
				public const string Tex_Fx_Login_Rivals = "Tex_Fx_Login_Rivals"; 
				public const string Tex_Fx_Login_Surriken = "Tex_Fx_Login_Surriken"; 
				public const string Tex_Fx_Login_Transition = "Tex_Fx_Login_Transition"; 
				public const string Tex_Fx_Login_head = "Tex_Fx_Login_head"; 
				public const string Tex_Fx_Login_Sweeplight = "Tex_Fx_Login_Sweeplight"; 
				public const string Tex_Fx_UI_ingame_slide = "Tex_Fx_UI_ingame_slide"; 
				public const string Tex_Fx_Login_Thetan = "Tex_Fx_Login_Thetan"; 
				public const string Tex_Fx_Login_Triagle = "Tex_Fx_Login_Triagle"; 
				public const string AdjustAnalytics = "AdjustAnalytics"; 
				public const string Adjust_Event_Config = "Adjust Event Config"; 
				public const string ingame_0001_Background_Dark = "ingame_0001_Background-Dark"; 
				public const string ingame_0000_Goal_Text = "ingame_0000_Goal-Text"; 
				public const string Temp = "Temp"; 
				public const string slider = "slider"; 
				public const string FlyIcon = "FlyIcon"; 
				public const string Login_0002_Progress_Colro = "Login_0002_Progress-Colro"; 
				public const string Login_0000_Loadingscreen_Background_Dark = "Login_0000_Loadingscreen-Background-Dark"; 
				public const string Login_0003_Preogress_Base = "Login_0003_Preogress-Base"; 
				/// <summary>
				/// The space before the suffix word becomes an underscore in the identifier, but
				/// the value keeps the space. A caller who builds
				/// "IngameSoundManagerPrefab_Variant" by hand would not match this key.
				/// </summary>
				public const string IngameSoundManagerPrefab_Variant = "IngameSoundManagerPrefab Variant"; 
				/// <summary>
				/// There are four settings keys, one per suffix: BetaTest, PROD, Staging and UAT.
				/// They are plain constants, and nothing in this class picks one of them.
				/// </summary>
				public const string QuaritoSettingsBetaTest = "QuaritoSettingsBetaTest"; 
				public const string QuaritoSettingsPROD = "QuaritoSettingsPROD"; 
				public const string QuaritoSettingsStaging = "QuaritoSettingsStaging"; 
				public const string QuaritoSettingsUAT = "QuaritoSettingsUAT"; 
				public const string LoadingText = "LoadingText"; 
				public const string LoadingTextAnim = "LoadingTextAnim"; 
				public const string ThetanAnalyticCachePC = "ThetanAnalyticCachePC"; 
				public const string icon_512_Round = "icon_512_Round"; 
				public const string DarkeningShader = "DarkeningShader"; 
				public const string GreyScaleMat = "GreyScaleMat"; 
				public const string PixelBurnEffect = "PixelBurnEffect"; 
				public const string UIColorRampMat = "UIColorRampMat"; 
				public const string UIGradientMat = "UIGradientMat"; 
				public const string UIRevertMasked = "UIRevertMasked"; 
				public const string UIRevertMasking = "UIRevertMasking"; 
				/// <summary>
				/// This differs from PBR_character_normal above only by the "-xray" suffix, and the
				/// two remain separate keys.
				/// </summary>
				public const string PBR_character_normal_xray = "PBR-character-normal-xray"; 
		}
        public sealed partial class RuntimeEvent
        		{
        			/// <summary>
        			/// Every value in this class is a bare name with no path. Many start with a
        			/// scene prefix (Ingame_, Home_ or Loading_) followed by an action. The prefix
        			/// is part of the key, so Ingame_PlayBGMGameEventSO and Home_PlayBGMGameEventSO
        			/// are different keys even though they share a suffix.
        			/// </summary>
        			public const string Ingame_AudioSourceGameEventSO = "Ingame_AudioSourceGameEventSO"; 
				public const string ImpulseEventSO = "ImpulseEventSO"; 
				public const string ImpulseWithSourceEventSO = "ImpulseWithSourceEventSO"; 
				public const string Ingame_StopBGMGameEventSO = "Ingame_StopBGMGameEventSO"; 
				public const string Ingame_PlayBGMGameEventSO = "Ingame_PlayBGMGameEventSO"; 
				public const string Ingame_SoundGameEventSO = "Ingame_SoundGameEventSO"; 
				public const string Ingame_SoundWithSourceGameEventSO = "Ingame_SoundWithSourceGameEventSO"; 
				/// <summary>
				/// Names that sound like groups, such as AudioEvents, LobbyEvents and HomeEvents,
				/// are further entries in the same flat list. No key here is nested under another.
				/// </summary>
				public const string AudioEvents = "AudioEvents"; 
				public const string Ingame_PauseBGMGameEventSO = "Ingame_PauseBGMGameEventSO"; 
				public const string Home_SoundGameEventSO = "Home_SoundGameEventSO"; 
				public const string Home_SoundWithSourceGameEventSO = "Home_SoundWithSourceGameEventSO"; 
				public const string Home_PauseBGMGameEventSO = "Home_PauseBGMGameEventSO"; 
				public const string Home_PlayBGMGameEventSO = "Home_PlayBGMGameEventSO"; 
				public const string Home_StopBGMGameEventSO = "Home_StopBGMGameEventSO"; 
				public const string CancelWatchGameTokenAsset = "CancelWatchGameTokenAsset"; 
				public const string FindMatchEventSO = "FindMatchEventSO"; 
				public const string Ingame_SoundWithSourceLoopGameEventSO = "Ingame_SoundWithSourceLoopGameEventSO"; 
				public const string LobbyDanceEventSO = "LobbyDanceEventSO"; 
				public const string MatchFoundEventSO = "MatchFoundEventSO"; 
				public const string LockCamChangeEvent = "LockCamChangeEvent"; 
				public const string CosmeticDataItemEventSO = "CosmeticDataItemEventSO"; 
				public const string LockScreenFromUISource = "LockScreenFromUISource"; 
				public const string SelectMinionGameEventSO = "SelectMinionGameEventSO"; 
				public const string GameEventChangeMinionData = "GameEventChangeMinionData"; 
				public const string EquipCosmeticEventSO = "EquipCosmeticEventSO"; 
				public const string GameEventLoadDataSO = "GameEventLoadDataSO"; 
				public const string FlyUpDoneEventSO = "FlyUpDoneEventSO"; 
				public const string LogOutGameEventSO = "LogOutGameEventSO"; 
				public const string SyncDataGameEventSO = "SyncDataGameEventSO"; 
				public const string BattleEndEventSO = "BattleEndEventSO"; 
				public const string StartFindMatchEventSO = "StartFindMatchEventSO"; 
				public const string CancelFindMatchEventSO = "CancelFindMatchEventSO"; 
				public const string LobbyLocalFoundEventSO = "LobbyLocalFoundEventSO"; 
				public const string LobbyEvents = "LobbyEvents"; 
				public const string Home_SoundWithSourceLoopGameEventSO = "Home_SoundWithSourceLoopGameEventSO"; 
				public const string BattleEndCompleteEventSO = "BattleEndCompleteEventSO"; 
				public const string TutorialGameStartEventSO = "TutorialGameStartEventSO"; 
				public const string PauseGameEvent = "PauseGameEvent"; 
				/// <summary>
				/// These Loading_ keys mirror the Play, Pause and Stop BGM keys of Ingame_ and
				/// Home_. Each key is a fixed literal, so another prefix would need its own three
				/// constants.
				/// </summary>
				public const string Loading_PlayBGMGameEventSO = "Loading_PlayBGMGameEventSO"; 
				public const string Loading_PauseBGMGameEventSO = "Loading_PauseBGMGameEventSO"; 
				public const string Loading_StopBGMGameEventSO = "Loading_StopBGMGameEventSO"; 
				public const string Ingame_SeparateSourceSoundGameEventSO = "Ingame_SeparateSourceSoundGameEventSO"; 
				public const string Ingame_BGMGameEventSO = "Ingame_BGMGameEventSO"; 
				public const string GameSceneStartedEventSO = "GameSceneStartedEventSO"; 
				public const string SwitchToGameSceneEventSO = "SwitchToGameSceneEventSO"; 
				public const string LostConnectionEventVoidSO = "LostConnectionEventVoidSO"; 
				public const string LobbyJoinRoomSuccessEventSO = "LobbyJoinRoomSuccessEventSO"; 
				public const string LobbyLeaveRoomSuccessEventSO = "LobbyLeaveRoomSuccessEventSO"; 
				public const string HomeViewEvent = "HomeViewEvent"; 
				public const string FindMatchWithEstTimeEventSO = "FindMatchWithEstTimeEventSO"; 
				public const string HomeEvents = "HomeEvents"; 
				public const string ForceChangeToLoadingGame = "ForceChangeToLoadingGame"; 
		}
        public sealed partial class RuntimeData
        		{
        			/// <summary>
        			/// The spaces in "Main Player Data Asset" become underscores, which gives
        			/// Main_Player_Data_Asset. This class mixes bare names with long paths under
        			/// Assets/Common/AssetGroupByType.
        			/// </summary>
        			public const string Main_Player_Data_Asset = "Main Player Data Asset"; 
				public const string MatchFoundData = "MatchFoundData"; 
				public const string MinionData = "MinionData"; 
				public const string RoundOverData = "RoundOverData"; 
				public const string AccessTokenData = "AccessTokenData"; 
				public const string DeviceDataAsset = "DeviceDataAsset"; 
				public const string LoadingStartToHomeController = "LoadingStartToHomeController"; 
				public const string LoadingStartToLoginController = "LoadingStartToLoginController"; 
				public const string IngameResourceManagerAsset = "IngameResourceManagerAsset"; 
				public const string CosmeticConfigData = "CosmeticConfigData"; 
				public const string QuaritoUnityHttp = "QuaritoUnityHttp"; 
				public const string InventoryConfigAsset = "InventoryConfigAsset"; 
				public const string InventoryDataAsset = "InventoryDataAsset"; 
				public const string RankingRewardDataAsset = "RankingRewardDataAsset"; 
				public const string UserRankingRewardDataAsset = "UserRankingRewardDataAsset"; 
				public const string SelectMinionCosmeticData = "SelectMinionCosmeticData"; 
				public const string MinionDataUsingLoader = "MinionDataUsingLoader"; 
				public const string MinionConfigDataLoader = "MinionConfigDataLoader"; 
				public const string PreviewSelectCosmeticDataEvent = "PreviewSelectCosmeticDataEvent"; 
				public const string Currency = "Currency"; 
				public const string CurrencyEnhancer = "CurrencyEnhancer"; 
				public const string CosmeticDataAsset = "CosmeticDataAsset"; 
				public const string LeaderboardConfig = "LeaderboardConfig"; 
				public const string CosmeticProfileConfigAsset = "CosmeticProfileConfigAsset"; 
				public const string CosmeticProfileUserDataAsset = "CosmeticProfileUserDataAsset"; 
				public const string SettingDataAsset = "SettingDataAsset"; 
				public const string BattleEndDataAsset = "BattleEndDataAsset"; 
				public const string RemoteDataAsset = "RemoteDataAsset"; 
				public const string TutorialDataAsset = "TutorialDataAsset"; 
				public const string BoxInventoryDataAsset = "BoxInventoryDataAsset"; 
				public const string LocalData = "LocalData"; 
				public const string ReviewInvitationDataAsset = "ReviewInvitationDataAsset"; 
				public const string RarelyUsedDataAsset = "RarelyUsedDataAsset"; 
				public const string BackHomeFromBattleEnd = "BackHomeFromBattleEnd"; 
				public const string AdminDataAsset = "AdminDataAsset"; 
				/// <summary>
				/// Path keys in this class get long because every folder segment is joined into the
				/// identifier. Mode and map words often appear in both a folder name and the file
				/// name, so they show up twice in the identifier.
				/// </summary>
				public const string AssetsCommonAssetGroupByTypeCommonCommon_RunTimeDataGroupasset = "Assets/Common/AssetGroupByType/Common/Common_RunTimeDataGroup.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameCaptureTheFlagCommonIngame_ModeCaptureTheFlag_Common_AssetGroupasset = "Assets/Common/AssetGroupByType/Ingame/CaptureTheFlag/Common/Ingame-ModeCaptureTheFlag-Common AssetGroup.asset"; 
				/// <summary>
				/// This key shares the Assets/Common/AssetGroupByType/Ingame/CaptureTheFlag/ prefix
				/// with the key above. The two split at the next folder: a Common folder there, a
				/// map-specific folder here.
				/// </summary>
				public const string AssetsCommonAssetGroupByTypeIngameCaptureTheFlagKingOfJungleIngame_ModeCaptureTheFlag_CaptureTheFlag_KingOfJungle_AssetGroupTypeasset = "Assets/Common/AssetGroupByType/Ingame/CaptureTheFlag/KingOfJungle/Ingame-ModeCaptureTheFlag-CaptureTheFlag_KingOfJungle AssetGroupType.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameGreenLightRedLightCommonIngame_ModeGreenLightRedLightScript_Common_AssetGroupasset = "Assets/Common/AssetGroupByType/Ingame/GreenLightRedLight/Common/Ingame-ModeGreenLightRedLightScript-Common-AssetGroup.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameHotPotatoCommonIngame_ModeHotPotato_Common_AssetGroupasset = "Assets/Common/AssetGroupByType/Ingame/HotPotato/Common/Ingame-ModeHotPotato-Common-AssetGroup.asset"; 
				/// <summary>
				/// Hyphens in folder names are converted as well, so "HotPotato-SoccerField"
				/// appears as HotPotato_SoccerField in the identifier, once from the folder and
				/// once from the file name.
				/// </summary>
				public const string AssetsCommonAssetGroupByTypeIngameHotPotatoHotPotato_SoccerFieldIngame_ModeHotPotato_HotPotato_SoccerField_AssetGroupTypeasset = "Assets/Common/AssetGroupByType/Ingame/HotPotato/HotPotato-SoccerField/Ingame-ModeHotPotato-HotPotato_SoccerField-AssetGroupType.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameTutorialCommonIngame_Tutorial_Common_AssetGroupasset = "Assets/Common/AssetGroupByType/Ingame/Tutorial/Common/Ingame-Tutorial-Common-AssetGroup.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameTutorialTutorial_TheSceneIngame_Tutorial_Tutorial_TheScene_AssetGroupTypeasset = "Assets/Common/AssetGroupByType/Ingame/Tutorial/Tutorial-TheScene/Ingame-Tutorial-Tutorial_TheScene-AssetGroupType.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameLaserDanceLaserDance_ToyStoryLaserDance_ToyStory_AssetGroupTypeasset = "Assets/Common/AssetGroupByType/Ingame/LaserDance/LaserDance-ToyStory/LaserDance-ToyStory AssetGroupType.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameTilesFallCommonTilesFall_Common_AssetGroupasset = "Assets/Common/AssetGroupByType/Ingame/TilesFall/Common/TilesFall-Common AssetGroup.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameTilesFallTilesFall_ToyStoryTilesFall_ToyStory_AssetGroupTypeasset = "Assets/Common/AssetGroupByType/Ingame/TilesFall/TilesFall-ToyStory/TilesFall-ToyStory AssetGroupType.asset"; 
				/// <summary>
				/// This file name ends in QuantumAddressableGroup rather than AssetGroup or
				/// AssetGroupType. The suffix is only text in the key, and the same identifier
				/// rules apply.
				/// </summary>
				public const string AssetsCommonAssetGroupByTypeIngameObstacleRacingCommonIngame_ModeObstacleRacing_Common_QuantumAddressableGroupasset = "Assets/Common/AssetGroupByType/Ingame/ObstacleRacing/Common/Ingame-ModeObstacleRacing-Common-QuantumAddressableGroup.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameObstacleRacingToyStoryIngame_ModeObstacleRacing_ObstacleRacing_ToyStory_QuantumAddressableGroupasset = "Assets/Common/AssetGroupByType/Ingame/ObstacleRacing/ToyStory/Ingame-ModeObstacleRacing-ObstacleRacing_ToyStory-QuantumAddressableGroup.asset"; 
				/// <summary>
				/// This path sits directly under Ingame/Common rather than in a folder for one
				/// mode, so its identifier is shorter than the mode-specific ones around it.
				/// </summary>
				public const string AssetsCommonAssetGroupByTypeIngameCommonIngameCommon_QuantumAddressableGroupasset = "Assets/Common/AssetGroupByType/Ingame/Common/IngameCommon_QuantumAddressableGroup.asset"; 
				public const string AssetsCommonAssetGroupByTypeIngameLaserDanceCommonLaserDance_Common_AssetGroupasset = "Assets/Common/AssetGroupByType/Ingame/LaserDance/Common/LaserDance-Common AssetGroup.asset"; 
				public const string LobbyDataAsset = "LobbyDataAsset"; 
				public const string ReconnectInfo = "ReconnectInfo"; 
				public const string RemoteConfigData = "RemoteConfigData"; 
				public const string OpenReward = "OpenReward"; 
				/// <summary>
				/// This is a separate key from OpenReward above, although the two share a prefix.
				/// </summary>
				public const string OpenRewardAddressableResourceCacheSO = "OpenRewardAddressableResourceCacheSO"; 
		}
        public sealed partial class LoginAssets
        		{
        			/// <summary>
        			/// Login here, and Home, HomeWithoutLobby, LoadingGame and BattleEnd below,
        			/// each sit alone in their class. Each value is a single word, so the
        			/// identifier equals the value.
        			/// </summary>
        			public const string Login = "Login"; 
		}
        public sealed partial class PreloadingAssets
        		{
        			/// <summary>
        			/// This class holds five keys, and only this first one echoes the class name.
        			/// </summary>
        			public const string Preloading = "Preloading"; 
				public const string Minion_Ui_Instantiator = "Minion_Ui_Instantiator"; 
				/// <summary>
				/// The space becomes an underscore in the identifier, giving
				/// MenuHomeSoundManager_Variant, while the value keeps the space.
				/// </summary>
				public const string MenuHomeSoundManager_Variant = "MenuHomeSoundManager Variant"; 
				public const string DialogPopup = "DialogPopup"; 
				public const string AlertDialog = "AlertDialog"; 
		}
        public sealed partial class HomeAsset
        		{
        			public const string Home = "Home"; 
		}
        public sealed partial class HomeWithoutLobbyAsset
        		{
        			/// <summary>
        			/// This value starts with the "Home" of HomeAsset.Home but is a different
        			/// string, so the two keys cannot be swapped for each other.
        			/// </summary>
        			public const string HomeWithoutLobby = "HomeWithoutLobby"; 
		}
        public sealed partial class LoadingGameAsset
        		{
        			public const string LoadingGame = "LoadingGame"; 
		}
        public sealed partial class BattleEndAssets
        		{
        			public const string BattleEnd = "BattleEnd"; 
		}
        public sealed partial class BattleEndRewardAsset
        		{
        			/// <summary>
        			/// Unlike the single-key BattleEndAssets class above, this class holds two
        			/// keys.
        			/// </summary>
        			public const string BattleEndReward = "BattleEndReward"; 
				public const string CharacterBattleEndContainer = "CharacterBattleEndContainer"; 
		}
        public sealed partial class GameFeatures_Common
        		{
        			/// <summary>
        			/// Two pairs of keys share a stem, each with a PascalCase name and a lowercase
        			/// underscore name: ScrollingTexture with scroll_texture, and
        			/// ScrollingTextureWithoutGradient with scroll_texture_without_gradient. They
        			/// are distinct strings, not aliases. In "UI-Home_floor", the hyphen becomes an
        			/// underscore next to the original one.
        			/// </summary>
        			public const string ScrollingTexture = "ScrollingTexture"; 
				public const string UI_Home_floor = "UI-Home_floor"; 
				public const string scroll_texture = "scroll_texture"; 
				public const string ScrollingTextureWithoutGradient = "ScrollingTextureWithoutGradient"; 
				public const string scroll_texture_without_gradient = "scroll_texture_without_gradient"; 
		}
        public sealed partial class GameFeatures_RankingReward
        		{
        			/// <summary>
        			/// Every value in this class is a bare name, with no paths.
        			/// </summary>
        			public const string objRankingRewardItem = "objRankingRewardItem"; 
				public const string RankingRewardScreenPrefab = "RankingRewardScreenPrefab"; 
				public const string Ranking_Reward_0000_Arrrow = "Ranking-Reward_0000_Arrrow"; 
				public const string RankingRewardCosmeticBGConfig = "RankingRewardCosmeticBGConfig"; 
				public const string RankingRewardBoxBGConfig = "RankingRewardBoxBGConfig"; 
				public const string RankingRewardCurrencyBGConfig = "RankingRewardCurrencyBGConfig"; 
				public const string Ranking_Reward_0004_Avatar = "Ranking-Reward_0004_Avatar"; 
				public const string Ranking_Reward_0005_Avatar_Frame = "Ranking-Reward_0005_Avatar-Frame"; 
				public const string Ranking_Reward_0006_Emotes = "Ranking-Reward_0006_Emotes"; 
				/// <summary>
				/// As in the common assets, the triple hyphen in "Hero---Legendary" becomes a
				/// triple underscore, Hero___Legendary.
				/// </summary>
				public const string Ranking_Reward_0007_Hero___Legendary = "Ranking-Reward_0007_Hero---Legendary"; 
				public const string Ranking_Reward_0008_Hero___Epic = "Ranking-Reward_0008_Hero---Epic"; 
				public const string Ranking_Reward_0009_Hero___Common = "Ranking-Reward_0009_Hero---Common"; 
				public const string UI_RankingReward_khung_nho = "UI-RankingReward-khung-nho"; 
				/// <summary>
				/// A trailing hyphen becomes a trailing underscore, so "UI-RankingReward-progress-"
				/// maps to UI_RankingReward_progress_, and UI_RankingReward_tick_ below follows the
				/// same rule. Each is a complete key, separate from the similar progress_bar,
				/// progress_round and tick_BG keys.
				/// </summary>
				public const string UI_RankingReward_progress_ = "UI-RankingReward-progress-"; 
				public const string UI_RankingReward_progress_bar = "UI-RankingReward-progress-bar"; 
				public const string UI_RankingReward_progress_round = "UI-RankingReward-progress-round"; 
				public const string UI_RankingReward_tick_ = "UI-RankingReward-tick-"; 
				public const string UI_RankingReward_tick_BG = "UI-RankingReward-tick-BG"; 
				public const string UI_RankingReward_progress_static = "UI-RankingReward-progress-static"; 
				public const string UI_RankingReward_BG = "UI-RankingReward-BG"; 
				public const string Ranking_Reward_scroll = "Ranking-Reward-scroll"; 
				public const string UI_RankingReward_selected = "UI-RankingReward-selected"; 
				public const string RankingRewardHeroBGConfig = "RankingRewardHeroBGConfig"; 
				public const string Icon_0003_Flycraft = "Icon_0003_Flycraft"; 
				public const string Icon_0004_Backling = "Icon_0004_Backling"; 
				public const string Icon_0000_Spray = "Icon_0000_Spray"; 
				public const string Icon_0006_Avatar_frame = "Icon_0006_Avatar-frame"; 
				public const string Icon_0007_Emotes = "Icon_0007_Emotes"; 
				public const string Icon_0005_Avatar = "Icon_0005_Avatar"; 
				public const string Icon_0002_Animation = "Icon_0002_Animation"; 
				public const string Icon_0001_Glow = "Icon_0001_Glow"; 
				public const string RankingRewardCosmeticProfileItemTypeSprConfig = "RankingRewardCosmeticProfileItemTypeSprConfig"; 
				public const string ranking_reward_scroll2 = "ranking-reward-scroll2"; 
				public const string Tex_Fx_UI_ingame_breaker_handR = "Tex_Fx_UI_ingame_breaker_handR"; 
				public const string Tex_Fx_UI_ingame_sunshine = "Tex_Fx_UI_ingame_sunshine"; 
				public const string Tex_Fx_UI_ingame_kongkey_body = "Tex_Fx_UI_ingame_kongkey_body"; 
				public const string Tex_Fx_UI_ingame_kongkey_handR = "Tex_Fx_UI_ingame_kongkey_handR"; 
				public const string Tex_Fx_UI_ingame_headKongkey = "Tex_Fx_UI_ingame_headKongkey"; 
				public const string Tex_Fx_UI_ingame_glow = "Tex_Fx_UI_ingame_glow"; 
				public const string Tex_Fx_UI_ingame_spark = "Tex_Fx_UI_ingame_spark"; 
				public const string Tex_Fx_UI_ingame_star_rating = "Tex_Fx_UI_ingame_star_rating"; 
				public const string Tex_Fx_UI_ingame_star_stroke = "Tex_Fx_UI_ingame_star_stroke"; 
				public const string Tex_Fx_UI_ingame_kongkey_handL = "Tex_Fx_UI_ingame_kongkey_handL"; 
				public const string Tex_Fx_UI_ingame_breaker_handL = "Tex_Fx_UI_ingame_breaker_handL"; 
				public const string Tex_Fx_UI_ingame_star = "Tex_Fx_UI_ingame_star"; 
				/// <summary>
				/// The space before the digit becomes an underscore in the identifier,
				/// Tex_Fx_UI_ingame_star_1, but the value keeps the space. A hand-built
				/// "Tex_Fx_UI_ingame_star_1" string would not match this key.
				/// </summary>
				public const string Tex_Fx_UI_ingame_star_1 = "Tex_Fx_UI_ingame_star 1"; 
				public const string Tex_Fx_UI_ingame_breaker_body = "Tex_Fx_UI_ingame_breaker_body"; 
				public const string Tex_Fx_UI_ingame_headBreaker = "Tex_Fx_UI_ingame_headBreaker"; 
				public const string Tex_Fx_UI_ingame_mainstar = "Tex_Fx_UI_ingame_mainstar"; 
		}
        public sealed partial class GameFeatures_Prefabs
        		{
        			/// <summary>
        			/// All seven values in this last class use only letters and underscores, so
        			/// each identifier equals its value exactly.
        			/// </summary>
        			public const string home_menu = "home_menu"; 
				public const string MinionViewer = "MinionViewer"; 
				public const string character_selector = "character_selector"; 
				public const string minion_item_prefab = "minion_item_prefab"; 
				public const string SelectCharacterContainer = "SelectCharacterContainer"; 
				public const string character_detail = "character_detail"; 
				public const string HomeMenuCharacterContainer = "HomeMenuCharacterContainer"; 
		}
    }
}
