/*
 * Holds string constants used as asset lookup keys, sorted into nested sealed classes by feature,
 * hero or asset kind: minion avatars, tutorial screens and scene, hero meshes and materials,
 * cosmetics, profile UI and avatar sprites. The classes have no methods or state, so callers reach
 * a key through its group, such as
 * AddressableKey.MinionFullAvatars.MinionFullAvatar_2c_Lucy_skin02. In each group an identifier
 * spells its value, except that spaces and hyphens become underscores and a value that starts with
 * a digit gets a leading underscore. Because the members are const, their values are compiled into
 * the code that reads them.
 */
namespace Quarito.CodeGen.Addressables
{
    public sealed partial class AddressableKey
    {
        /// <summary>
        /// Every value here follows "MinionFullAvatar_" + a two-character code + "_" + a name + "_"
        /// + a variant, where the variant is base, skin01 or skin02. For example, code 2c, name
        /// Lucy and variant skin02 give MinionFullAvatar_2c_Lucy_skin02. Not every hero has every
        /// variant, so a key built at runtime from those parts can name a string that has no
        /// constant here.
        /// </summary>
        public sealed class MinionFullAvatars
        {
            /// <summary>
            /// Raidon has all three variants: base, skin01 and skin02. None of these values
            /// contains a space, a hyphen or a leading digit, so each identifier is identical to
            /// its string.
            /// </summary>
            public const string MinionFullAvatar_0a_Raidon_base = "MinionFullAvatar_0a_Raidon_base";
            public const string MinionFullAvatar_0a_Raidon_skin01 = "MinionFullAvatar_0a_Raidon_skin01";
            public const string MinionFullAvatar_0a_Raidon_skin02 = "MinionFullAvatar_0a_Raidon_skin02";
            public const string MinionFullAvatar_0b_Serp_base = "MinionFullAvatar_0b_Serp_base";
            public const string MinionFullAvatar_0b_Serp_skin01 = "MinionFullAvatar_0b_Serp_skin01";
            public const string MinionFullAvatar_0b_Serp_skin02 = "MinionFullAvatar_0b_Serp_skin02";
            public const string MinionFullAvatar_0c_Veinka_base = "MinionFullAvatar_0c_Veinka_base";
            public const string MinionFullAvatar_0c_Veinka_skin01 = "MinionFullAvatar_0c_Veinka_skin01";
            public const string MinionFullAvatar_0c_Veinka_skin02 = "MinionFullAvatar_0c_Veinka_skin02";
            /// <summary>
            /// Morrod has only base and skin01. A skin02 key composed by pattern, such as
            /// MinionFullAvatar_0d_Morrod_skin02, has no constant in this group.
            /// </summary>
            public const string MinionFullAvatar_0d_Morrod_base = "MinionFullAvatar_0d_Morrod_base";
            public const string MinionFullAvatar_0d_Morrod_skin01 = "MinionFullAvatar_0d_Morrod_skin01";
            public const string MinionFullAvatar_0e_Cluster_base = "MinionFullAvatar_0e_Cluster_base";
            public const string MinionFullAvatar_0e_Cluster_skin01 = "MinionFullAvatar_0e_Cluster_skin01";
            public const string MinionFullAvatar_0e_Cluster_skin02 = "MinionFullAvatar_0e_Cluster_skin02";
            public const string MinionFullAvatar_0f_SteelShot_base = "MinionFullAvatar_0f_SteelShot_base";
            public const string MinionFullAvatar_0f_SteelShot_skin01 = "MinionFullAvatar_0f_SteelShot_skin01";
            public const string MinionFullAvatar_0f_SteelShot_skin02 = "MinionFullAvatar_0f_SteelShot_skin02";
            public const string MinionFullAvatar_1a_ErrantGhost_base = "MinionFullAvatar_1a_ErrantGhost_base";
            public const string MinionFullAvatar_1a_ErrantGhost_skin01 = "MinionFullAvatar_1a_ErrantGhost_skin01";
            public const string MinionFullAvatar_1a_ErrantGhost_skin02 = "MinionFullAvatar_1a_ErrantGhost_skin02";
            public const string MinionFullAvatar_1b_Rei_base = "MinionFullAvatar_1b_Rei_base";
            public const string MinionFullAvatar_1b_Rei_skin01 = "MinionFullAvatar_1b_Rei_skin01";
            public const string MinionFullAvatar_1c_Destroid_base = "MinionFullAvatar_1c_Destroid_base";
            public const string MinionFullAvatar_1c_Destroid_skin01 = "MinionFullAvatar_1c_Destroid_skin01";
            /// <summary>
            /// Octopus (1d) and Cala (1e) have a base entry and no skins.
            /// </summary>
            public const string MinionFullAvatar_1d_Octopus_base = "MinionFullAvatar_1d_Octopus_base";
            public const string MinionFullAvatar_1e_Cala_base = "MinionFullAvatar_1e_Cala_base";
            public const string MinionFullAvatar_2a_Breaker_base = "MinionFullAvatar_2a_Breaker_base";
            public const string MinionFullAvatar_2a_Breaker_skin01 = "MinionFullAvatar_2a_Breaker_skin01";
            public const string MinionFullAvatar_2a_Breaker_skin02 = "MinionFullAvatar_2a_Breaker_skin02";
            public const string MinionFullAvatar_2b_Mortal_base = "MinionFullAvatar_2b_Mortal_base";
            public const string MinionFullAvatar_2b_Mortal_skin01 = "MinionFullAvatar_2b_Mortal_skin01";
            public const string MinionFullAvatar_2c_Lucy_base = "MinionFullAvatar_2c_Lucy_base";
            public const string MinionFullAvatar_2c_Lucy_skin01 = "MinionFullAvatar_2c_Lucy_skin01";
            public const string MinionFullAvatar_2c_Lucy_skin02 = "MinionFullAvatar_2c_Lucy_skin02";
            public const string MinionFullAvatar_2d_Benjamin_base = "MinionFullAvatar_2d_Benjamin_base";
            /// <summary>
            /// Shanna lists base and skin02 with no skin01 between them. Code that takes skin
            /// numbering to be contiguous and stops at the first missing skin would never reach
            /// skin02 here.
            /// </summary>
            public const string MinionFullAvatar_3a_Shanna_base = "MinionFullAvatar_3a_Shanna_base";
            public const string MinionFullAvatar_3a_Shanna_skin02 = "MinionFullAvatar_3a_Shanna_skin02";
            public const string MinionFullAvatar_3b_Phoenix_base = "MinionFullAvatar_3b_Phoenix_base";
            public const string MinionFullAvatar_3b_Phoenix_skin01 = "MinionFullAvatar_3b_Phoenix_skin01";
            public const string MinionFullAvatar_3b_Phoenix_skin02 = "MinionFullAvatar_3b_Phoenix_skin02";
            public const string MinionFullAvatar_3c_Meiko_base = "MinionFullAvatar_3c_Meiko_base";
            public const string MinionFullAvatar_3c_Meiko_skin01 = "MinionFullAvatar_3c_Meiko_skin01";
            public const string MinionFullAvatar_3c_Meiko_skin02 = "MinionFullAvatar_3c_Meiko_skin02";
            public const string MinionFullAvatar_3d_Taekwon_base = "MinionFullAvatar_3d_Taekwon_base";
            public const string MinionFullAvatar_3d_Taekwon_skin01 = "MinionFullAvatar_3d_Taekwon_skin01";
            public const string MinionFullAvatar_4a_BigPapa_base = "MinionFullAvatar_4a_BigPapa_base";
            public const string MinionFullAvatar_4a_BigPapa_skin01 = "MinionFullAvatar_4a_BigPapa_skin01";
            public const string MinionFullAvatar_4a_BigPapa_skin02 = "MinionFullAvatar_4a_BigPapa_skin02";
            public const string MinionFullAvatar_4b_ElDragon_base = "MinionFullAvatar_4b_ElDragon_base";
            public const string MinionFullAvatar_4b_ElDragon_skin01 = "MinionFullAvatar_4b_ElDragon_skin01";
            public const string MinionFullAvatar_4b_ElDragon_skin02 = "MinionFullAvatar_4b_ElDragon_skin02";
            public const string MinionFullAvatar_4c_Durass_base = "MinionFullAvatar_4c_Durass_base";
            public const string MinionFullAvatar_4c_Durass_skin01 = "MinionFullAvatar_4c_Durass_skin01";
            public const string MinionFullAvatar_4d_Culien_base = "MinionFullAvatar_4d_Culien_base";
            public const string MinionFullAvatar_4d_Culien_skin01 = "MinionFullAvatar_4d_Culien_skin01";
            public const string MinionFullAvatar_5a_Bathos_base = "MinionFullAvatar_5a_Bathos_base";
            public const string MinionFullAvatar_5a_Bathos_skin01 = "MinionFullAvatar_5a_Bathos_skin01";
            public const string MinionFullAvatar_5b_Velvet_base = "MinionFullAvatar_5b_Velvet_base";
            public const string MinionFullAvatar_5b_Velvet_skin01 = "MinionFullAvatar_5b_Velvet_skin01";
            public const string MinionFullAvatar_5c_KongKey_base = "MinionFullAvatar_5c_KongKey_base";
            public const string MinionFullAvatar_5c_KongKey_skin01 = "MinionFullAvatar_5c_KongKey_skin01";
            /// <summary>
            /// Mary (5d) closes the list. The same hero code and name appear in
            /// HeroResources_5d_Mary at the end of this class.
            /// </summary>
            public const string MinionFullAvatar_5d_Mary_base = "MinionFullAvatar_5d_Mary_base";
            public const string MinionFullAvatar_5d_Mary_skin01 = "MinionFullAvatar_5d_Mary_skin01";


        }
        /// <summary>
        /// Holds a single popup key. The group name starts with "GameFeature_" (singular), while
        /// the next group uses "GameFeatures_", so each group name has to be written exactly as
        /// declared.
        /// </summary>
        public sealed class GameFeature_Rating
        {
            public const string PopupRating = "PopupRating";
        }
        /// <summary>
        /// The two checkmark values contain hyphens, which C# identifiers cannot hold, so their
        /// identifiers use underscores while the strings keep the hyphens.
        /// </summary>
        public sealed class GameFeatures_BetaNotice
        {
            public const string BetaNoticePopup = "BetaNoticePopup";
            /// <summary>
            /// Each hyphen maps to one underscore. For example, "bate-notice-checkmark-bg" becomes
            /// bate_notice_checkmark_bg. The string passed on is still the hyphenated one.
            /// </summary>
            public const string bate_notice_checkmark_bg = "bate-notice-checkmark-bg";
            public const string bate_notice_checkmark_icon = "bate-notice-checkmark-icon";
        }
        /// <summary>
        /// The largest group, mixing sprites, animation frames, canvases, config assets, event
        /// assets and message keys in no fixed order. Several values contain spaces or hyphens, so
        /// a lookup must use the constant, or the exact value with its spaces, and not the
        /// identifier text.
        /// </summary>
        public sealed class Ingame_Tutorial_Common
        {
            /// <summary>
            /// "Spawn-Object-Banner_0002_hand" becomes Spawn_Object_Banner_0002_hand: the two
            /// hyphens turn into underscores and the existing underscores stay as they are.
            /// </summary>
            public const string Spawn_Object_Banner_0002_hand = "Spawn-Object-Banner_0002_hand";
            /// <summary>
            /// The Hero_JumpToSlide frames listed here are 0, 3, 6, 9, 12, 15, 18, 21 and 24,
            /// spread across the group, and the Hero_Run and Hero_Jump frames are scattered the
            /// same way. Declaration order carries no meaning for const fields, so any frame
            /// sequence has to be put in order by whatever uses these keys.
            /// </summary>
            public const string Hero_JumpToSlide0 = "Hero_JumpToSlide0";
            public const string Hero_JumpToSlide15 = "Hero_JumpToSlide15";
            public const string jump = "jump";
            public const string space = "space";
            /// <summary>
            /// The value has three hyphens and the identifier has three underscores in the same
            /// places, with "Group-113" ending as Group_113.
            /// </summary>
            public const string banner_message_copy_0000s_0002_Group_113 = "banner-message-copy_0000s_0002_Group-113";
            public const string WASD = "WASD";
            public const string Hero_Run4 = "Hero_Run4";
            public const string AskSkipTutCanvas = "AskSkipTutCanvas";
            public const string UI_Onboarding_0001_CAMERA = "UI-Onboarding_0001_CAMERA";
            /// <summary>
            /// Spaces map to underscores as well, so QTutorial_System_Config yields the string
            /// "QTutorial System Config", which still contains two spaces.
            /// </summary>
            public const string QTutorial_System_Config = "QTutorial System Config";
            public const string Hero_JumpToSlide21 = "Hero_JumpToSlide21";
            public const string Hero_JumpToSlide6 = "Hero_JumpToSlide6";
            /// <summary>
            /// "Box skip" contains a space, and "circle s", "circle L" and "cham anim" below follow
            /// the same rule.
            /// </summary>
            public const string Box_skip = "Box skip";
            public const string box_0000_Layer_25_copy = "box_0000_Layer-25-copy";
            public const string circle_s = "circle s";
            public const string Joystick = "Joystick";
            public const string CamRotateTipCanvas = "CamRotateTipCanvas";
            public const string Hero_Jump0 = "Hero_Jump0";
            /// <summary>
            /// Short keys such as no, yes, x1, x2, jump and space pass exactly those lowercase
            /// strings. Because they sit in this nested class, they do not collide with same-named
            /// members of other groups.
            /// </summary>
            public const string no = "no";
            public const string Hero_Run2 = "Hero_Run2";
            public const string tvNoise = "tvNoise";
            public const string TooltipContainer = "TooltipContainer";
            public const string Hero_JumpToSlide3 = "Hero_JumpToSlide3";
            public const string cham_anim = "cham anim";
            public const string UI_Onboarding_0003_Rectangle_2_copy = "UI-Onboarding_0003_Rectangle-2-copy";
            public const string Hero_JumpToSlide9 = "Hero_JumpToSlide9";
            public const string Hero_Run1 = "Hero_Run1";
            public const string Hero_JumpToSlide24 = "Hero_JumpToSlide24";
            public const string UI_Onboarding_0000_Vector_Smart_Object_copy = "UI-Onboarding_0000_Vector-Smart-Object-copy";
            public const string Hero_Jump3 = "Hero_Jump3";
            public const string Hero_Run12 = "Hero_Run12";
            public const string yes = "yes";
            public const string Hero_Run8 = "Hero_Run8";
            public const string box_0001_Ellipse_1 = "box_0001_Ellipse-1";
            public const string Spawn_Object_Banner_0000_blink = "Spawn-Object-Banner_0000_blink";
            public const string UI_Onboarding_0007_ARROW = "UI-Onboarding_0007_ARROW";
            public const string Hero_Run6 = "Hero_Run6";
            public const string raidon_base = "raidon_base";
            public const string Hero_Run10 = "Hero_Run10";
            public const string Hero_JumpToSlide12 = "Hero_JumpToSlide12";
            /// <summary>
            /// circle_L and circle_s differ in the letter after the underscore, "L" against "s".
            /// Keys are plain strings, so a comparison that respects case treats both the letters
            /// and the case as part of the key.
            /// </summary>
            public const string circle_L = "circle L";
            public const string Hero_JumpToSlide18 = "Hero_JumpToSlide18";
            public const string BannerMesPopIn = "BannerMesPopIn";
            public const string BannerMesPopOut = "BannerMesPopOut";
            public const string Tutorial_Character_Config_Asset = "Tutorial Character Config Asset";
            public const string BannerMessageCanvas = "BannerMessageCanvas";
            public const string CompleteTutorialChecker = "CompleteTutorialChecker";
            public const string PrefabQuantumScene = "PrefabQuantumScene";
            public const string Tutorial_Player_Entity = "Tutorial Player Entity";
            public const string TutorialStep = "TutorialStep";
            public const string UI_Onboarding_0002_LINE = "UI-Onboarding_0002_LINE";
            /// <summary>
            /// These values name event assets and are distinct from the On... and Lock... keys
            /// further down. Each one is used only through its string, so keeping the exact
            /// spelling matters more than the grouping.
            /// </summary>
            public const string BannerMessageGameEventSO = "BannerMessageGameEventSO";
            public const string CamStartMovingGameEventSO = "CamStartMovingGameEventSO";
            public const string DragCamTimeGameEventSO = "DragCamTimeGameEventSO";
            public const string TooltipMessageGameEventSO = "TooltipMessageGameEventSO";
            public const string TutorialPassStepConditionGameEventSO = "TutorialPassStepConditionGameEventSO";
            public const string CongratFinishTutorialMessage = "CongratFinishTutorialMessage";
            public const string UnlockJumpMessage = "UnlockJumpMessage";
            public const string UnlockJumpSlideMessage = "UnlockJumpSlideMessage";
            public const string UnlockMoveMessage = "UnlockMoveMessage";
            /// <summary>
            /// OnSkipTutorial and OnNotSkipTutorial form a pair of separate keys. One is not a
            /// prefix of the other, since "OnNotSkipTutorial" contains "Not" between "On" and
            /// "Skip".
            /// </summary>
            public const string OnDraggedCamForAmountOfTime = "OnDraggedCamForAmountOfTime";
            public const string OnEnterAreaDoubleJump = "OnEnterAreaDoubleJump";
            public const string OnEnterAreaJump = "OnEnterAreaJump";
            public const string OnNotSkipTutorial = "OnNotSkipTutorial";
            public const string OnSkipTutorial = "OnSkipTutorial";
            public const string Group_118 = "Group 118";
            public const string UI_Btn2 = "UI_Btn2";
            /// <summary>
            /// There are three lock keys, one each for camera, jump and move input. Each is its own
            /// string, so locking all three means handling all three keys.
            /// </summary>
            public const string LockInputCamEvent = "LockInputCamEvent";
            public const string LockInputJumpEvent = "LockInputJumpEvent";
            public const string LockInputMoveEvent = "LockInputMoveEvent";
            public const string Hero_Jump4 = "Hero_Jump4";
            public const string Hero_Jump8 = "Hero_Jump8";
            public const string Transparent = "Transparent";
            public const string Hero_Jump10 = "Hero_Jump10";
            public const string Hero_Jump5 = "Hero_Jump5";
            /// <summary>
            /// x2 is declared before x1. The order has no effect, because const members are looked
            /// up by name and not by position.
            /// </summary>
            public const string x2 = "x2";
            public const string x1 = "x1";
            public const string DraggingCamScaleTimeEventSO = "DraggingCamScaleTimeEventSO";
            public const string WelcomeToThetanRivals = "WelcomeToThetanRivals";
            public const string UI_Onboarding_0008_Tutorials_Bg = "UI-Onboarding_0008_Tutorials-Bg";
            public const string UI_Onboarding_0007_Joysticke_Move = "UI-Onboarding_0007_Joysticke-Move";
            public const string UI_Onboarding_0013_Basic_Control_Banne = "UI-Onboarding_0013_Basic-Control-Banne";
            public const string UI_Onboarding_0005_Plus_Icon = "UI-Onboarding_0005_Plus-Icon";
            public const string UI_Onboarding_0000_Jump_slide_Mobile = "UI-Onboarding_0000_Jump-slide-Mobile";
            public const string UI_Onboarding_0004_x2 = "UI-Onboarding_0004_x2";
            public const string UI_Onboarding_0011_Move = "UI-Onboarding_0011_Move";
            public const string UI_Onboarding_0012_Tutoriasl_Panel = "UI-Onboarding_0012_Tutoriasl-Panel";
            public const string UI_Onboarding_0002_Jump = "UI-Onboarding_0002_Jump";
            /// <summary>
            /// "UI-Onboarding_0001_jump---Slide" has a run of three hyphens, which gives
            /// jump___Slide with three underscores. Each character is replaced one for one, so runs
            /// are not collapsed.
            /// </summary>
            public const string UI_Onboarding_0001_jump___Slide = "UI-Onboarding_0001_jump---Slide";
            public const string UI_Onboarding_0006_Jump_Mobile = "UI-Onboarding_0006_Jump-Mobile";
            public const string UI_Onboarding_0009_JumpSlide = "UI-Onboarding_0009_JumpSlide";
            public const string UI_Onboarding_0003_Move = "UI-Onboarding_0003_Move";
            public const string UI_Onboarding_0010_Jump = "UI-Onboarding_0010_Jump";
            public const string ControlInstructionCanvas = "ControlInstructionCanvas";
            public const string TutorialConfig = "TutorialConfig";
            public const string TooltipContainer_left = "TooltipContainer-left";
            public const string TutorialObstacleRacingAnalytic = "TutorialObstacleRacingAnalytic";
            public const string TutorialDataAnalytic = "TutorialDataAnalytic";
            /// <summary>
            /// The analytic variants differ from TutorialDataAnalytic only by a space and a suffix.
            /// For example, "TutorialDataAnalytic GLRL" becomes TutorialDataAnalytic_GLRL, so the
            /// plain key and its suffixed forms are four distinct strings.
            /// </summary>
            public const string TutorialDataAnalytic_ObstacleRacing = "TutorialDataAnalytic ObstacleRacing";
            public const string TutorialDataAnalytic_TileFall = "TutorialDataAnalytic TileFall";
            public const string TutorialDataAnalytic_GLRL = "TutorialDataAnalytic GLRL";
            public const string Canvas_Control_Mobile_Variant = "Canvas Control Mobile Variant";
            public const string ForceUserClickRRButton = "ForceUserClickRRButton";
            public const string TooltipObject = "TooltipObject";
            public const string ForcePlay = "ForcePlay";

        }
        /// <summary>
        /// Six values here also appear in Ingame_Tutorial_Common: raidon_base and the Onboarding
        /// CAMERA, LINE, ARROW, Rectangle-2-copy and Vector-Smart-Object-copy keys. Equal strings
        /// compare equal, so either group's constant gives the same key. Editing one copy does not
        /// change the other.
        /// </summary>
        public sealed class GameFeatures_TutorialFeature
        {
            public const string dialog_message_tutorial = "dialog_message_tutorial";
            /// <summary>
            /// The value is identical to the identifier, "hand_guild_to_click". The string has to
            /// match the asset's key character for character.
            /// </summary>
            public const string hand_guild_to_click = "hand_guild_to_click";
            public const string UI_Onboarding_0001_CAMERA = "UI-Onboarding_0001_CAMERA";
            public const string raidon_base = "raidon_base";
            public const string UI_Onboarding_0002_LINE = "UI-Onboarding_0002_LINE";
            public const string UI_Onboarding_0007_ARROW = "UI-Onboarding_0007_ARROW";
            public const string UI_Onboarding_0006_BOX_AVT = "UI-Onboarding_0006_BOX-AVT";
            public const string UI_Onboarding_0004_hand = "UI-Onboarding_0004_hand";
            public const string UI_Onboarding_0003_Rectangle_2_copy = "UI-Onboarding_0003_Rectangle-2-copy";
            public const string UI_Onboarding_0000_Vector_Smart_Object_copy = "UI-Onboarding_0000_Vector-Smart-Object-copy";
            public const string UI_Onboarding_0005_LIGHT_PLAY = "UI-Onboarding_0005_LIGHT-PLAY";
            public const string Tex_Fx_UI_ingame_hand = "Tex_Fx_UI_ingame_hand";
            public const string lobby_tutorial_config = "lobby_tutorial_config";
        }
        /// <summary>
        /// Keys for the tutorial scene's map, its meshes, textures and banner animations. None of
        /// these values has a space, a hyphen or a leading digit, so every identifier here matches
        /// its string exactly.
        /// </summary>
        public sealed class Ingame_Tutorial_Tutorial_TheScene
        {
            public const string BannerMoveIn = "BannerMoveIn";
            public const string TutorialMap = "TutorialMap";
            public const string BannerShowUp = "BannerShowUp";
            public const string Mesh_SpawnObjectBanner = "Mesh_SpawnObjectBanner";
            public const string ObjBanner = "ObjBanner";
            public const string BannerMoveUp = "BannerMoveUp";
            public const string sky = "sky";
            public const string TutorialMap_mesh = "TutorialMap_mesh";
            public const string Tutorial = "Tutorial";
            public const string BannerMoveUpDown = "BannerMoveUpDown";
            public const string Tex_Prop_SpawnObjectBanner_D = "Tex_Prop_SpawnObjectBanner_D";
            /// <summary>
            /// The double underscores are part of the value itself, not the result of a
            /// replacement, since no hyphen or space was present.
            /// </summary>
            public const string pasted__pasted__pasted__M_Map_ObstacleRacing_Toy = "pasted__pasted__pasted__M_Map_ObstacleRacing_Toy";
            public const string poster_device = "poster_device";
            public const string map_tut_prototype = "map_tut_prototype";

        }
        /// <summary>
        /// Texture, material and mesh keys for hero 1a, plus numbered entries whose values start
        /// with digits. Those entries get a leading underscore in the identifier, because a C# name
        /// cannot begin with a digit.
        /// </summary>
        public sealed class HeroResources_1a_ErrantGhost
        {
            public const string Tex_hero_1a_ErrantGhost_base_face = "Tex_hero_1a_ErrantGhost_base_face";
            public const string M_hero_1a_ErrantGhost_base_ingame = "M_hero_1a_ErrantGhost_base_ingame";
            public const string Tex_hero_1a_ErrantGhost_base_N = "Tex_hero_1a_ErrantGhost_base_N";
            public const string Tex_hero_1a_ErrantGhost_base_ColorID = "Tex_hero_1a_ErrantGhost_base_ColorID";
            public const string Tex_hero_1a_ErrantGhost_base_ESM = "Tex_hero_1a_ErrantGhost_base_ESM";
            /// <summary>
            /// Unlike the rest of the group, these two mesh values contain "2a". The constant
            /// reproduces the value exactly as written.
            /// </summary>
            public const string Mesh_hero_2a_ErrantGhost_base_ingame = "Mesh_hero_2a_ErrantGhost_base_ingame";
            public const string Mesh_hero_2a_ErrantGhost_base_menu = "Mesh_hero_2a_ErrantGhost_base_menu";
            public const string M_hero_1a_ErrantGhost_base_ingame_face = "M_hero_1a_ErrantGhost_base_ingame_face";
            /// <summary>
            /// _02_Boom_Object yields "02_Boom_Object" without the leading underscore. The same
            /// value appears again in HeroResources_4a_BigPapa, so both constants compare equal and
            /// resolve to the same key.
            /// </summary>
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _02_Face = "02_Face";
            public const string _02_Robot1a = "02_Robot1a";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _03_Face = "03_Face";
            public const string _03_Robot1a = "03_Robot1a";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _04_Face = "04_Face";
            public const string _04_Robot1a = "04_Robot1a";
            public const string M_hero_1a_ErrantGhost_base_menu = "M_hero_1a_ErrantGhost_base_menu";
            public const string M_hero_1a_ErrantGhost_base_menu_face = "M_hero_1a_ErrantGhost_base_menu_face";

        }
        /// <summary>
        /// A single menu-model key for hero 1a, with a single in-game counterpart in
        /// IngameMinion_1a_ErrantGhost.
        /// </summary>
        public sealed class MenuMinion_1a_ErrantGhost
        {
            public const string Hero_menu_1a_ErrantGhost_base = "Hero_menu_1a_ErrantGhost_base";
        }
        public sealed class IngameMinion_1a_ErrantGhost
        {
            public const string Hero_ingame_1a_ErrantGhost_base = "Hero_ingame_1a_ErrantGhost_base";
        }
        /// <summary>
        /// Cosmetic keys for back items, dances and flycraft, each usually spread across mesh
        /// (Mesh_), material (M_), texture (Tex_) and animation (Anim_) entries. The entries are
        /// not grouped by item, so all of one item's keys are found by searching its number.
        /// </summary>
        public sealed class CosmeticResources
        {
            public const string Mesh_backBling_29 = "Mesh_backBling_29";
            public const string Mesh_backBling_30 = "Mesh_backBling_30";
            public const string Mesh_backBling_31 = "Mesh_backBling_31";
            /// <summary>
            /// The prefab ids are declared in the order 15000002, 15000003, 15000001. Declaration
            /// order has no effect on lookups.
            /// </summary>
            public const string BackBlingCosmetic_15000002_Prefab = "BackBlingCosmetic_15000002_Prefab";
            public const string BackBlingCosmetic_15000003_Prefab = "BackBlingCosmetic_15000003_Prefab";
            public const string BackBlingCosmetic_15000001_Prefab = "BackBlingCosmetic_15000001_Prefab";
            public const string M_D_backBling_29 = "M_D_backBling_29";
            public const string M_D_backBling_30 = "M_D_backBling_30";
            public const string M_D_backBling_31 = "M_D_backBling_31";
            public const string M_D_backBling_29_Glass = "M_D_backBling_29_Glass";
            public const string Tex_BackBling_29_D = "Tex_BackBling_29_D";
            public const string Tex_BackBling_30_D = "Tex_BackBling_30_D";
            public const string Tex_BackBling_31_D = "Tex_BackBling_31_D";
            public const string Tex_BackBling_29_ESM = "Tex_BackBling_29_ESM";
            public const string Tex_BackBling_30_ESM = "Tex_BackBling_30_ESM";
            public const string Tex_BackBling_31_ESM = "Tex_BackBling_31_ESM";
            public const string Tex_BackBling_29_N = "Tex_BackBling_29_N";
            public const string Tex_BackBling_30_N = "Tex_BackBling_30_N";
            public const string Tex_BackBling_31_N = "Tex_BackBling_31_N";
            /// <summary>
            /// Anim_Dance_84_In and Anim_Dance_In_84 (declared further down) are two different
            /// strings, as are Anim_Dance_84_Loop and Anim_Dance_Loop_84, so they refer to distinct
            /// keys.
            /// </summary>
            public const string Anim_Dance_84_In = "Anim_Dance_84_In";
            public const string Anim_Dance_84_Loop = "Anim_Dance_84_Loop";
            public const string Dance_67 = "Dance_67";
            public const string Mesh_Dance_84 = "Mesh_Dance_84";
            public const string D_Dance_84 = "D_Dance_84";
            public const string M_D_Dance_84 = "M_D_Dance_84";
            public const string Anim_flyCraft_58_FlyAway_In = "Anim_flyCraft_58_FlyAway_In";
            public const string Anim_flyCraft_58_FlyAway_Loop = "Anim_flyCraft_58_FlyAway_Loop";
            public const string Anim_flyCraft_58_FlyBack = "Anim_flyCraft_58_FlyBack";
            public const string Mesh_Flycraft_58 = "Mesh_Flycraft_58";
            public const string FlyCraft_58 = "FlyCraft_58";
            public const string Flycraft_56 = "Flycraft_56";
            public const string Mesh_Flycraft_56 = "Mesh_Flycraft_56";
            public const string Tex_flycraft_56_colorID = "Tex_flycraft_56_colorID";
            public const string M_flycraft_57 = "M_flycraft_57";
            /// <summary>
            /// "Anim_Dance 85" contains a space and becomes Anim_Dance_85. It cannot be built by
            /// joining "Anim_Dance_" and "85", which would give a different string.
            /// </summary>
            public const string Anim_Dance_85 = "Anim_Dance 85";
            public const string Anim_Dance_86 = "Anim_Dance 86";
            /// <summary>
            /// The suffix casing varies between items: flyCraft for 56 and 58, flycraft for 57. Any
            /// string comparison that respects case treats these as distinct characters.
            /// </summary>
            public const string Anim_flyCraft_56_FlyAway_Back = "Anim_flyCraft_56_FlyAway_Back";
            public const string Anim_flyCraft_56_FlyAway_In = "Anim_flyCraft_56_FlyAway_In";
            public const string Anim_flyCraft_56_FlyAway_Loop = "Anim_flyCraft_56_FlyAway_Loop";
            public const string Anim_flycraft_57_FlyAway_Back = "Anim_flycraft_57_FlyAway_Back";
            public const string Anim_flycraft_57_FlyAway_In = "Anim_flycraft_57_FlyAway_In";
            public const string Anim_flycraft_57_FlyAway_Loop = "Anim_flycraft_57_FlyAway_Loop";
            public const string Mesh_Flycraft_57 = "Mesh_Flycraft_57";
            public const string Flycraft_57 = "Flycraft_57";
            public const string M_flycraft_56 = "M_flycraft_56";
            public const string M_flycraft_58 = "M_flycraft_58";
            public const string Tex_flycraft_57_colorID = "Tex_flycraft_57_colorID";
            public const string Tex_flycraft_58_colorID = "Tex_flycraft_58_colorID";
            public const string Anim_Dance_Loop_84 = "Anim_Dance_Loop_84";
            public const string Dance_84 = "Dance_84";
            public const string Anim_Dance_In_84 = "Anim_Dance_In_84";
            public const string FlyCraft_Menu_58 = "FlyCraft_Menu_58";

        }
        /// <summary>
        /// BigPapa's keys are split across three groups: menu model, in-game model and
        /// HeroResources_4a_BigPapa. Unlike 1a and 5d, its group here has no face texture or face
        /// material keys.
        /// </summary>
        public sealed class MenuMinion_4a_BigPapa
        {
            public const string Hero_menu_4a_BigPapa_base = "Hero_menu_4a_BigPapa_base";
        }
        public sealed class IngameMinion_4a_BigPapa
        {
            public const string Hero_ingame_4a_BigPapa_base = "Hero_ingame_4a_BigPapa_base";
        }
        public sealed class HeroResources_4a_BigPapa
        {
            public const string Tex_hero_4a_BigPapa_base_N = "Tex_hero_4a_BigPapa_base_N";
            public const string M_hero_4a_BigPapa_base_ingame = "M_hero_4a_BigPapa_base_ingame";
            public const string Tex_hero_4a_BigPapa_base_colorID = "Tex_hero_4a_BigPapa_base_colorID";
            public const string Mesh_hero_4a_BigPapa_base_ingame = "Mesh_hero_4a_BigPapa_base_ingame";
            public const string Mesh_hero_4a_BigPapa_base_menu = "Mesh_hero_4a_BigPapa_base_menu";
            public const string Tex_hero_4a_BigPapa_base_ESM = "Tex_hero_4a_BigPapa_base_ESM";
            /// <summary>
            /// "02_Boom_Object", "03_Boom_Object" and "04_Boom_Object" are the same values as in
            /// HeroResources_1a_ErrantGhost. The Robot entries differ, ending in 4a here and in 1a
            /// there.
            /// </summary>
            public const string _02_Boom_Object = "02_Boom_Object";
            public const string _02_Robot4a = "02_Robot4a";
            public const string _03_Boom_Object = "03_Boom_Object";
            public const string _03_Robot4a = "03_Robot4a";
            public const string _04_Boom_Object = "04_Boom_Object";
            public const string _04_Robot4a = "04_Robot4a";
            public const string M_hero_4a_BigPapa_base_menu = "M_hero_4a_BigPapa_base_menu";

        }
        /// <summary>
        /// Three profile screen keys, written in lowercase with underscores. Each identifier is
        /// identical to its string.
        /// </summary>
        public sealed class GameFeature_UserProfile
        {
            public const string change_avatar_accessories = "change_avatar_accessories";
            public const string change_name_profile = "change_name_profile";
            public const string user_profile = "user_profile";
        }
        /// <summary>
        /// The sprite numbers run from 00000 to 00050 but are not contiguous: 00007 and 00047
        /// through 00049 have no constant. Stepping an index through that range and formatting it
        /// as "spr_" plus five digits would produce strings not listed here.
        /// </summary>
        public sealed class UserAvatar
        {
            public const string spr_00000 = "spr_00000";
            public const string spr_00001 = "spr_00001";
            public const string spr_00002 = "spr_00002";
            public const string spr_00003 = "spr_00003";
            public const string spr_00004 = "spr_00004";
            public const string spr_00005 = "spr_00005";
            public const string spr_00006 = "spr_00006";
            /// <summary>
            /// The numbering jumps from 00006 to 00008 here, with no spr_00007 in this group.
            /// </summary>
            public const string spr_00008 = "spr_00008";
            public const string spr_00009 = "spr_00009";
            public const string spr_00010 = "spr_00010";
            public const string spr_00011 = "spr_00011";
            public const string spr_00012 = "spr_00012";
            public const string spr_00013 = "spr_00013";
            public const string spr_00014 = "spr_00014";
            public const string spr_00015 = "spr_00015";
            public const string spr_00016 = "spr_00016";
            public const string spr_00017 = "spr_00017";
            public const string spr_00018 = "spr_00018";
            public const string spr_00019 = "spr_00019";
            public const string spr_00020 = "spr_00020";
            public const string spr_00021 = "spr_00021";
            public const string spr_00022 = "spr_00022";
            public const string spr_00023 = "spr_00023";
            public const string spr_00024 = "spr_00024";
            public const string spr_00025 = "spr_00025";
            public const string spr_00026 = "spr_00026";
            public const string spr_00027 = "spr_00027";
            public const string spr_00028 = "spr_00028";
            public const string spr_00029 = "spr_00029";
            public const string spr_00030 = "spr_00030";
            public const string spr_00031 = "spr_00031";
            public const string spr_00032 = "spr_00032";
            public const string spr_00033 = "spr_00033";
            public const string spr_00034 = "spr_00034";
            public const string spr_00035 = "spr_00035";
            public const string spr_00036 = "spr_00036";
            public const string spr_00037 = "spr_00037";
            public const string spr_00038 = "spr_00038";
            public const string spr_00039 = "spr_00039";
            public const string spr_00040 = "spr_00040";
            public const string spr_00041 = "spr_00041";
            public const string spr_00042 = "spr_00042";
            public const string spr_00043 = "spr_00043";
            public const string spr_00044 = "spr_00044";
            public const string spr_00045 = "spr_00045";
            public const string spr_00046 = "spr_00046";
            /// <summary>
            /// After 00046 the next entry is 00050, so 00050 is the only value above 00046.
            /// </summary>
            public const string spr_00050 = "spr_00050";

        }
        /// <summary>
        /// The frame sprites use a 2xxxx range, 20001 to 20030 with none missing. That keeps them
        /// apart from the UserAvatar values, which stay at 00050 or below.
        /// </summary>
        public sealed class UserAvatar_Frame
        {
            public const string spr_20001 = "spr_20001";
            public const string spr_20002 = "spr_20002";
            public const string spr_20003 = "spr_20003";
            public const string spr_20004 = "spr_20004";
            public const string spr_20005 = "spr_20005";
            public const string spr_20006 = "spr_20006";
            public const string spr_20007 = "spr_20007";
            /// <summary>
            /// spr_20007_white is an extra key alongside spr_20007. Code that takes the numbered
            /// list as complete would not include it.
            /// </summary>
            public const string spr_20007_white = "spr_20007_white";
            public const string spr_20008 = "spr_20008";
            public const string spr_20009 = "spr_20009";
            public const string spr_20010 = "spr_20010";
            public const string spr_20011 = "spr_20011";
            public const string spr_20012 = "spr_20012";
            public const string spr_20013 = "spr_20013";
            public const string spr_20014 = "spr_20014";
            public const string spr_20015 = "spr_20015";
            public const string spr_20016 = "spr_20016";
            public const string spr_20017 = "spr_20017";
            public const string spr_20018 = "spr_20018";
            public const string spr_20019 = "spr_20019";
            public const string spr_20020 = "spr_20020";
            public const string spr_20021 = "spr_20021";
            public const string spr_20022 = "spr_20022";
            public const string spr_20023 = "spr_20023";
            public const string spr_20024 = "spr_20024";
            public const string spr_20025 = "spr_20025";
            public const string spr_20026 = "spr_20026";
            public const string spr_20027 = "spr_20027";
            public const string spr_20028 = "spr_20028";
            public const string spr_20029 = "spr_20029";
            public const string spr_20030 = "spr_20030";

        }
        /// <summary>
        /// Hero 5d keys with separate menu and in-game entries for mesh, material and face
        /// material. The colour texture here ends in "_ID", where 4a uses "_colorID" and 1a uses
        /// "_ColorID", so the suffix cannot be assumed from one hero to the next.
        /// </summary>
        public sealed class HeroResources_5d_Mary
        {
            public const string Tex_hero_5d_Mary_base_face = "Tex_hero_5d_Mary_base_face";
            public const string Tex_hero_5d_Mary_base_ESM = "Tex_hero_5d_Mary_base_ESM";
            public const string Tex_hero_5d_Mary_base_N = "Tex_hero_5d_Mary_base_N";
            public const string M_hero_5d_Mary_base_ingame = "M_hero_5d_Mary_base_ingame";
            public const string Tex_hero_5d_Mary_base_ID = "Tex_hero_5d_Mary_base_ID";
            public const string Mesh_hero_5d_Mary_base_menu = "Mesh_hero_5d_Mary_base_menu";
            public const string M_hero_5d_Mary_base_ingame_face = "M_hero_5d_Mary_base_ingame_face";
            public const string Mesh_hero_5d_Mary_base_ingame = "Mesh_hero_5d_Mary_base_ingame";
            public const string M_hero_5d_Mary_base_menu_face = "M_hero_5d_Mary_base_menu_face";
            public const string M_hero_5d_Mary_base_menu = "M_hero_5d_Mary_base_menu";

        }
        
    }

}
