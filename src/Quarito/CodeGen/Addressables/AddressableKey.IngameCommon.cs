/*
 * Holds string keys for in-game assets as compile-time constants, grouped under
 * AddressableKey.IngameCommon, so callers can write AddressableKey.IngameCommon.StarIcon instead
 * of repeating the literal text. Each identifier is derived from its value: spaces, hyphens and
 * other characters that a C# identifier cannot hold become underscores or are dropped, and a
 * leading digit gets an underscore prefix. Most values are short asset names, but a few are full
 * project paths with folders and an extension, so the form of each key matters to whoever looks it
 * up. No member holds state or runs code, so there is no call order to respect.
 */
namespace Quarito.CodeGen.Addressables
{
    public sealed partial class AddressableKey
    {
        /// <summary>
        /// A nested sealed class used as a container for names: it has only const members, so
        /// callers reach every key through the type name and never need an instance, and sealed
        /// keeps other types from deriving from it. A const is copied into each caller at compile
        /// time, so after a value here changes, every assembly that reads it must be rebuilt or it
        /// keeps the old text.
        /// </summary>
        public sealed class IngameCommon
        {
            /// <summary>
            /// The identifier copies the value exactly, including the uppercase NOFLY suffix.
            /// Renaming an identifier leaves the key untouched, but editing a value changes the
            /// text that every caller passes, so keep the value as written unless the asset name
            /// itself changes.
            /// </summary>
            public const string snd_sfx_bouncing_pad_NOFLY = "snd_sfx_bouncing_pad_NOFLY";
            public const string CountDownSound = "CountDownSound";
            public const string snd_sfx_impact = "snd_sfx_impact";
            /// <summary>
            /// Where the value holds hyphens, the identifier replaces each one with an underscore:
            /// Battle-End_0001_Spectate-Mode becomes Battle_End_0001_Spectate_Mode. The value keeps
            /// its hyphens, so code that builds this key by hand must use the hyphenated form, not
            /// the identifier.
            /// </summary>
            public const string Battle_End_0001_Spectate_Mode = "Battle-End_0001_Spectate-Mode";
            public const string StarIcon = "StarIcon";
            /// <summary>
            /// A space in the value becomes an underscore in the name, so BG JoyStick is exposed as
            /// BG_JoyStick while the key itself still contains the space.
            /// </summary>
            public const string BG_JoyStick = "BG JoyStick";
            public const string spr_bg_btn_Fire = "spr_bg_btn_Fire";
            public const string spr_bg_noti_control_mini_vth = "spr_bg_noti_control_mini_vth";
            public const string Pointing = "Pointing";
            /// <summary>
            /// M_FX_Add_DepthTest2 and the M_Fx_ entries around it differ in the case of their
            /// second segment; each identifier keeps the case of its own value, so keys that differ
            /// only in case still get distinct constant names.
            /// </summary>
            public const string M_FX_Add_DepthTest2 = "M_FX_Add_DepthTest2";
            public const string M_Fx_Goal_ingame = "M_Fx_Goal_ingame";
            public const string M_Fx_Ingame_mul = "M_Fx_Ingame_mul";
            public const string M_Fx_Laser = "M_Fx_Laser";
            public const string M_Fx_Laser_add_depthTest = "M_Fx_Laser_add_depthTest";
            public const string M_Fx_Laser_purple = "M_Fx_Laser_purple";
            public const string M_FX_Mul_DepthTest2 = "M_FX_Mul_DepthTest2";
            public const string Fx_Battleend_bear_slash = "Fx_Battleend_bear_slash";
            public const string Fx_Battleend_bear_smoke = "Fx_Battleend_bear_smoke";
            public const string Fx_Battleend_hero_tail = "Fx_Battleend_hero_tail";
            public const string Fx_Captureflag_archive = "Fx_Captureflag_archive";
            public const string Fx_Captureflag_impactwater = "Fx_Captureflag_impactwater";
            public const string Fx_Death_Hero = "Fx_Death_Hero";
            public const string FX_Explosion_Hero = "FX_Explosion_Hero";
            public const string Fx_GreenlightRedlight_Goal = "Fx_GreenlightRedlight_Goal";
            public const string FX_Hit_Hero = "FX_Hit_Hero";
            public const string Fx_HotPotato_bomb_explosion = "Fx_HotPotato_bomb_explosion";
            public const string Fx_HotPotato_bomb_muzzle = "Fx_HotPotato_bomb_muzzle";
            public const string Fx_Hotpotato_energy = "Fx_Hotpotato_energy";
            public const string Fx_Hotpotato_energy_opening = "Fx_Hotpotato_energy_opening";
            public const string Fx_HotPotato_lightning = "Fx_HotPotato_lightning";
            public const string Fx_HotPotato_Speed_Hero = "Fx_HotPotato_Speed_Hero";
            public const string Fx_HotPotato_Starbuff = "Fx_HotPotato_Starbuff";
            public const string Fx_Hotpotato_Stun = "Fx_Hotpotato_Stun";
            public const string Fx_HotPotato_WarningEnvi = "Fx_HotPotato_WarningEnvi";
            public const string FX_Impact_Ground = "FX_Impact_Ground";
            public const string Fx_Jump_Hero = "Fx_Jump_Hero";
            public const string Fx_Laserdance_hit = "Fx_Laserdance_hit";
            public const string Fx_Laserdance_laser = "Fx_Laserdance_laser";
            public const string Fx_Laserdance_laser_purple = "Fx_Laserdance_laser_purple";
            public const string Fx_Lazerdance_bomb_explosion = "Fx_Lazerdance_bomb_explosion";
            public const string Fx_Lazerdance_Bomb_Tail = "Fx_Lazerdance_Bomb_Tail";
            public const string Fx_ObstacleRacing_ball_death = "Fx_ObstacleRacing_ball_death";
            public const string Fx_ObstacleRacing_ball_hit = "Fx_ObstacleRacing_ball_hit";
            public const string Fx_ObstacleRacing_ball_tail = "Fx_ObstacleRacing_ball_tail";
            public const string Fx_ObstacleRacing_bouncing = "Fx_ObstacleRacing_bouncing";
            public const string Fx_ObstacleRacing_checkpoint = "Fx_ObstacleRacing_checkpoint";
            public const string Fx_ObstacleRacing_corotail = "Fx_ObstacleRacing_corotail";
            public const string Fx_ObstacleRacing_gun_smoke = "Fx_ObstacleRacing_gun_smoke";
            public const string FX_Opening_Star = "FX_Opening_Star";
            public const string FX_Respawn_Hero = "FX_Respawn_Hero";
            public const string FX_Slash = "FX_Slash";
            public const string FX_Smash = "FX_Smash";
            public const string FX_Smoke_Bear = "FX_Smoke_Bear";
            public const string FX_Sweat_Bomb = "FX_Sweat_Bomb";
            public const string FX_Tail_Hero = "FX_Tail_Hero";
            public const string Fx_TilesFall_redtile = "Fx_TilesFall_redtile";
            public const string Fx_UI_BattleEnd = "Fx_UI_BattleEnd";
            public const string Fx_UI_Qualified = "Fx_UI_Qualified";
            public const string capsule = "capsule";
            public const string P_Fx_Goal_Text = "P_Fx_Goal_Text";
            public const string Tex_Fx_bubble = "Tex_Fx_bubble";
            public const string Tex_Fx_Cannonball = "Tex_Fx_Cannonball";
            public const string Tex_Fx_Crack = "Tex_Fx_Crack";
            public const string Tex_Fx_Death_Circle = "Tex_Fx_Death_Circle";
            public const string Tex_Fx_Envi_Smoke = "Tex_Fx_Envi_Smoke";
            public const string Tex_Fx_Explo_blastring = "Tex_Fx_Explo_blastring";
            public const string Tex_Fx_Explo_lightning = "Tex_Fx_Explo_lightning";
            public const string Tex_Fx_Explo_smoke = "Tex_Fx_Explo_smoke";
            public const string Tex_Fx_Flash2 = "Tex_Fx_Flash2";
            public const string Tex_Fx_Goal = "Tex_Fx_Goal";
            public const string Tex_Fx_Goal_Bg = "Tex_Fx_Goal_Bg";
            public const string Tex_Fx_Goal_Line = "Tex_Fx_Goal_Line";
            public const string Tex_Fx_Hit_Blastring = "Tex_Fx_Hit_Blastring";
            public const string Tex_Fx_Hit_Glow = "Tex_Fx_Hit_Glow";
            public const string Tex_Fx_impact_blast3 = "Tex_Fx_impact_blast3";
            public const string Tex_Fx_Jump_Smoke = "Tex_Fx_Jump_Smoke";
            public const string Tex_Fx_Laser = "Tex_Fx_Laser";
            public const string Tex_Fx_Laser_orange = "Tex_Fx_Laser_orange";
            public const string Tex_Fx_Laser_spark = "Tex_Fx_Laser_spark";
            public const string Tex_Fx_Laser_sparkle = "Tex_Fx_Laser_sparkle";
            public const string Tex_Fx_Laser_sparkle2 = "Tex_Fx_Laser_sparkle2";
            public const string Tex_Fx_lightning = "Tex_Fx_lightning";
            public const string Tex_Fx_Respawn_Spark = "Tex_Fx_Respawn_Spark";
            public const string Tex_Fx_Slash = "Tex_Fx_Slash";
            public const string Tex_Fx_Slash2 = "Tex_Fx_Slash2";
            public const string Tex_Fx_Smoke = "Tex_Fx_Smoke";
            public const string Tex_Fx_Smokeup = "Tex_Fx_Smokeup";
            public const string Tex_Fx_Smoke_2 = "Tex_Fx_Smoke_2";
            public const string Tex_Fx_Spark = "Tex_Fx_Spark";
            public const string Tex_Fx_Spark2 = "Tex_Fx_Spark2";
            public const string Tex_Fx_Sparks_Triangle = "Tex_Fx_Sparks_Triangle";
            /// <summary>
            /// The value has an underscore followed by a space, Tex_Fx_Speed_ Liquid; the space
            /// maps to a second underscore, which is why the name holds a double underscore. The
            /// same rule gives Tex_Fx_Speed__Star on the next line.
            /// </summary>
            public const string Tex_Fx_Speed__Liquid = "Tex_Fx_Speed_ Liquid";
            public const string Tex_Fx_Speed__Star = "Tex_Fx_Speed_ Star";
            public const string Tex_Fx_star_flipbook = "Tex_Fx_star_flipbook";
            public const string Tex_Fx_Stun = "Tex_Fx_Stun";
            public const string Tex_Fx_tile_border = "Tex_Fx_tile_border";
            public const string Tex_Fx_Trail = "Tex_Fx_Trail";
            public const string Tex_Fx_UI_sparkle = "Tex_Fx_UI_sparkle";
            public const string Tex_Fx_UI_sparkle2 = "Tex_Fx_UI_sparkle2";
            /// <summary>
            /// Both the hyphens and the exact spelling of the value carry into the name:
            /// Joystick_0000_Joystick-L-Dirrection-copy-8 becomes
            /// Joystick_0000_Joystick_L_Dirrection_copy_8. The name mirrors the value letter for
            /// letter apart from the replaced characters, so changing the spelling of only one of
            /// them breaks that match.
            /// </summary>
            public const string Joystick_0000_Joystick_L_Dirrection_copy_8 = "Joystick_0000_Joystick-L-Dirrection-copy-8";
            public const string Joystick_0001_Group_5 = "Joystick_0001_Group-5";
            public const string Joystick_0002_Ellipse_1_copy_2 = "Joystick_0002_Ellipse-1-copy-2";
            /// <summary>
            /// A trailing hyphen becomes a trailing underscore, giving Joystick_0006_Joystcik_L_
            /// for Joystick_0006_Joystcik-L-. The 0000 to 0006 entries are not in numeric order,
            /// with 0006 before 0003; order has no effect here, since each constant stands alone.
            /// </summary>
            public const string Joystick_0006_Joystcik_L_ = "Joystick_0006_Joystcik-L-";
            public const string Joystick_0003_Joy_Stick_Jump_copy_6 = "Joystick_0003_Joy-Stick-Jump-copy-6";
            public const string Joystick_0004_Jump_Joystick_Bg = "Joystick_0004_Jump-Joystick-Bg";
            public const string Joystick_0005_JoyStick_Right = "Joystick_0005_JoyStick-Right";
            /// <summary>
            /// Inside IngameCommon the simple name Quarito binds to this string constant before the
            /// enclosing namespace, because members of the type are looked up first; any code
            /// placed in this class that needs the namespace must write global::Quarito.
            /// </summary>
            public const string Quarito = "Quarito";
            public const string CommonNavmeshAgent = "CommonNavmeshAgent";
            public const string Quantumasmdef = "Quantumasmdef";
            public const string TimerBackGround = "TimerBackGround";
            /// <summary>
            /// SFX_Impact_Prototype, snd_sfx_impact and ImpactSound are three separate keys with
            /// different text; nothing in this class links them, so a caller must pick the one
            /// whose form matches the asset it loads.
            /// </summary>
            public const string SFX_Impact_Prototype = "SFX_Impact_Prototype";
            public const string SFX_Impact_Light_Prototype = "SFX_Impact_Light_Prototype";
            public const string SFX_Bouncing_Pad_Prototype = "SFX_Bouncing_Pad_Prototype";
            public const string SFX_Bouncing_Pad_No_Fly_Prototype = "SFX_Bouncing_Pad_No_Fly_Prototype";
            /// <summary>
            /// Spaces turn into underscores here too, so Victory Area is reached through
            /// Victory_Area; the same mapping covers the entries that follow, such as Random Canon
            /// and Moving Pillar.
            /// </summary>
            public const string Victory_Area = "Victory Area";
            public const string StartGround = "StartGround";
            public const string Random_Canon = "Random Canon";
            public const string RailWay = "RailWay";
            public const string Moving_Pillar = "Moving Pillar";
            public const string Jump_Pillow = "Jump Pillow";
            public const string Drum_Base = "Drum Base";
            public const string CorocoD = "CorocoD";
            public const string BallEnttiyPrototype = "BallEnttiyPrototype";
            public const string JoystickMove = "JoystickMove";
            public const string Control_PC = "Control PC";
            public const string Canvas_Control_Mobile = "Canvas Control Mobile";
            public const string Canvas_Control_Mobile_Variant = "Canvas Control Mobile Variant";
            public const string Winner_Chicken_Dinner_Animation = "Winner Chicken Dinner Animation";
            public const string Spectator = "Spectator";
            public const string Logo = "Logo";
            public const string Countdown_EndGame = "Countdown EndGame";
            public const string Champion_Canvas = "Champion Canvas";
            public const string BaseCanvas = "BaseCanvas";
            public const string Directional_Light = "Directional Light";
            public const string cloud = "cloud";
            public const string FX_Smoke_Envi_Prototype = "FX_Smoke_Envi_Prototype";
            public const string FX_Slide_Toy_Prototype = "FX_Slide_Toy_Prototype";
            public const string FX_Respawn_Hero_Prototype = "FX_Respawn_Hero_Prototype";
            public const string FX_Move_Coroco_Prototype = "FX_Move_Coroco_Prototype";
            public const string Fx_Jump_Hero_Prototype = "Fx_Jump_Hero_Prototype";
            public const string FX_Hit_Toy_Prototype = "FX_Hit_Toy_Prototype";
            public const string FX_Hit_Hero_Prototype = "FX_Hit_Hero_Prototype";
            public const string FX_Death_Toy_Prototype = "FX_Death_Toy_Prototype";
            public const string Fx_Death_Hero_Prototype = "Fx_Death_Hero_Prototype";
            public const string FX_CheckPoint_Hero_Prototype = "FX_CheckPoint_Hero_Prototype";
            public const string FX_Bouncing_Envi_Prototype = "FX_Bouncing_Envi_Prototype";
            public const string Player_Entity = "Player Entity";
            public const string IngameCharacterCosmetic = "IngameCharacterCosmetic";
            public const string Main_VC = "Main VC";
            public const string Camera_Preset = "Camera Preset";
            public const string BtnLeave = "BtnLeave";
            public const string SlideDataConfig = "SlideDataConfig";
            public const string SlidePhysicMat = "SlidePhysicMat";
            public const string PlayerBounce = "PlayerBounce";
            public const string NoFriction = "NoFriction";
            public const string LowFriction = "LowFriction";
            /// <summary>
            /// HighBoucingMat and BounBallMat are stored exactly as written; since the constant is
            /// the one place that text is spelled out, referencing it rather than repeating the
            /// literal keeps every caller on the same key.
            /// </summary>
            public const string HighBoucingMat = "HighBoucingMat";
            public const string BounBallMat = "BounBallMat";
            public const string SlideSound = "SlideSound";
            public const string SlideLandingSound = "SlideLandingSound";
            public const string RespawnSound = "RespawnSound";
            public const string QualifiedSound = "QualifiedSound";
            public const string JumpSound = "JumpSound";
            public const string ImpactSound = "ImpactSound";
            public const string ImpactLightSound = "ImpactLightSound";
            public const string GoSound = "GoSound";
            public const string GameOverSound = "GameOverSound";
            public const string FallOffSound = "FallOffSound";
            public const string EliminateSound = "EliminateSound";
            public const string CorocodileSound = "CorocodileSound";
            public const string Chimes = "Chimes";
            public const string BouncingPadSound = "BouncingPadSound";
            public const string BouncingPadNoFlySound = "BouncingPadNoFlySound";
            public const string BearCanonSound = "BearCanonSound";
            public const string OnStartGameCountDown = "OnStartGameCountDown";
            public const string NoiseSettings = "NoiseSettings";
            public const string InGameMainCameraBlend = "InGameMainCameraBlend";
            public const string snd_sfx_slide = "snd_sfx_slide";
            public const string snd_sfx_playerSlideLanding = "snd_sfx_playerSlideLanding";
            public const string snd_sfx_playerRevive = "snd_sfx_playerRevive";
            public const string snd_sfx_playerFalling = "snd_sfx_playerFalling";
            public const string snd_sfx_jump = "snd_sfx_jump";
            public const string snd_sfx_itemcollect = "snd_sfx_itemcollect";
            public const string snd_sfx_impact_light = "snd_sfx_impact_light";
            public const string snd_sfx_bouncing_pad = "snd_sfx_bouncing_pad";
            public const string snd_sfx_qualified = "snd_sfx_qualified";
            public const string snd_sfx_eliminated = "snd_sfx_eliminated";
            public const string snd_sfx_counting = "snd_sfx_counting";
            /// <summary>
            /// Hyphens map to underscores, so Vector-Smart-Object-copy-63 is exposed as
            /// Vector_Smart_Object_copy_63; the numbered copies differ only in their final number,
            /// so a wrong digit silently selects a different key.
            /// </summary>
            public const string Vector_Smart_Object_copy_63 = "Vector-Smart-Object-copy-63";
            public const string Vector_Smart_Object_copy_62 = "Vector-Smart-Object-copy-62";
            public const string UI_Ingame_text3 = "UI-Ingame_text3";
            public const string UI_Ingame_text1 = "UI-Ingame_text1";
            public const string UI_Ingame_text = "UI-Ingame_text";
            public const string UI_Ingame_Go_Framepng = "UI-Ingame_Go_Framepng";
            public const string UI_Ingame_Go = "UI-Ingame_Go";
            public const string UI_Ingame_btn_white = "UI-Ingame_btn-white";
            public const string UI_Ingame_btn_blue = "UI-Ingame_btn-blue";
            public const string UI_Ingame_UI = "UI-Ingame-UI";
            public const string UI_ingame_samchop = "UI-ingame-samchop";
            public const string UI_ingame_name_map2 = "UI-ingame-name-map2";
            public const string UI_ingame_name_map = "UI-ingame-name-map";
            public const string UI_ingame_name_map_full = "UI-ingame-name-map-full";
            public const string UI_ingame_icon = "UI-ingame-icon";
            public const string Thgian = "Thgian";
            public const string Thetan_Rivals_Logo = "Thetan Rivals Logo";
            public const string Tex_UI_ingame_transition = "Tex_UI_ingame_transition";
            public const string Ingame_0003_Vector_Smart_Object_copy_6 = "Ingame_0003_Vector-Smart-Object-copy-6";
            public const string Ingame_0002_Shape_4 = "Ingame_0002_Shape-4";
            public const string Ingame_0001_Shape_5 = "Ingame_0001_Shape-5";
            public const string Ingame_0000_Shape_6 = "Ingame_0000_Shape-6";
            /// <summary>
            /// Characters that are not separators are dropped rather than replaced: the value GO!
            /// is exposed as GO, with no trailing underscore for the exclamation mark.
            /// </summary>
            public const string GO = "GO!";
            public const string Game_name = "Game-name";
            /// <summary>
            /// An identifier cannot start with a digit, so an underscore goes in front; the space
            /// becomes an underscore and the parentheses are dropped, turning 5 (Normal) into
            /// _5_Normal. The ten entries pair a Normal and a Danger key for each number from 5
            /// down to 1.
            /// </summary>
            public const string _5_Normal = "5 (Normal)";
            public const string _5_Danger = "5 (Danger)";
            public const string _4_Normal = "4 (Normal)";
            public const string _4_Danger = "4 (Danger)";
            public const string _3_Normal = "3 (Normal)";
            public const string _3_Danger = "3 (Danger)";
            public const string _2_Normal = "2 (Normal)";
            public const string _2_Danger = "2 (Danger)";
            public const string _1_Normal = "1 (Normal)";
            public const string _1_Danger = "1 (Danger)";
            public const string LockCamInput = "LockCamInput";
            public const string LobbyLocalReady = "LobbyLocalReady";
            public const string Input_Shoot_Comp = "Input Shoot Comp";
            public const string Input_Rotate_Camera_Comp = "Input Rotate Camera Comp";
            public const string Input_Jump_Comp = "Input Jump Comp";
            public const string Input_Direction_Comp = "Input Direction Comp";
            public const string Input_Dance_Comp = "Input Dance Comp";
            public const string UIResultConfig = "UIResultConfig";
            public const string GameOverHandler = "GameOverHandler";
            /// <summary>
            /// The separator of space, hyphen and space becomes three underscores, one per
            /// character, so a value ending in Material - Yellow gives a name ending in
            /// Material___Yellow; the hyphen inside the first word becomes a single underscore.
            /// </summary>
            public const string Montserrat_Black_SDF_Material___Yellow = "Montserrat-Black SDF Material - Yellow";
            public const string Montserrat_Black_SDF_Material___Spectator = "Montserrat-Black SDF Material - Spectator";
            public const string Montserrat_Black_SDF_Material___MapName = "Montserrat-Black SDF Material - MapName";
            public const string Montserrat_Black_SDF_Material___MapDescrip = "Montserrat-Black SDF Material - MapDescrip";
            public const string Montserrat_Black_SDF_Material___Black = "Montserrat-Black SDF Material - Black";
            public const string Spinning_Hammer = "Spinning Hammer";
            public const string Intro_Camera = "Intro Camera";
            public const string Moving_Obstacle = "Moving Obstacle";
            public const string snd_sfx_roundover = "snd_sfx_roundover";
            public const string snd_sfx_roundover_v2 = "snd_sfx_roundover_v2";
            public const string Tex_Fx_Lantern = "Tex_Fx_Lantern";
            public const string Tex_Fx_Lantern_ESM = "Tex_Fx_Lantern_ESM";
            public const string M_Fx_Lantern = "M_Fx_Lantern";
            public const string Fx_TilesFall_Environment_light = "Fx_TilesFall_Environment_light";
            public const string Fx_TilesFall_hero_smoke = "Fx_TilesFall_hero_smoke";
            public const string sky = "sky";
            public const string snd_sfx_start = "snd_sfx_start";
            public const string Battle_End_0000_Rounded_Rectangle_2503 = "Battle-End_0000_Rounded-Rectangle-2503";
            public const string M_Fx_Ingame_add = "M_Fx_Ingame_add";
            public const string PointingContain = "PointingContain";
            public const string Fx_GreenlightRedlight_light_R = "Fx_GreenlightRedlight_light_R";
            public const string Fx_GreenlightRedlight_raylight = "Fx_GreenlightRedlight_raylight";
            public const string Fx_GreenlightRedlight_light = "Fx_GreenlightRedlight_light";
            public const string Fx_GreenlightRedlight_crowd = "Fx_GreenlightRedlight_crowd";
            public const string Tex_Fx_Light_gradient = "Tex_Fx_Light_gradient";
            public const string P_Fx_Light = "P_Fx_Light";
            public const string P_Fx_Screen = "P_Fx_Screen";
            public const string Tex_Fx_Crown = "Tex_Fx_Crown";
            public const string Tex_Fx_Screen_gradient = "Tex_Fx_Screen_gradient";
            public const string M_Fx_Panner = "M_Fx_Panner";
            public const string Tex_Fx_Explosion_Spark = "Tex_Fx_Explosion_Spark";
            public const string Tex_Fx_Checkpoint_blastring = "Tex_Fx_Checkpoint_blastring";
            public const string Tex_Fx_Explosion_Circle = "Tex_Fx_Explosion_Circle";
            public const string BattleEnd_Map = "BattleEnd Map";
            public const string P_Fx_Lantern = "P_Fx_Lantern";
            public const string Fx_HotPotato_Bear_bomb_muzzle = "Fx_HotPotato_Bear_bomb_muzzle";
            public const string Montserrat_Black_SDF_Material___DeathCamPrompt = "Montserrat-Black SDF Material - DeathCamPrompt";
            public const string GameInformation_general = "GameInformation-general";
            public const string P_Fx_Flycraft_58_Light1 = "P_Fx_Flycraft_58_Light1";
            public const string Fx_Map_GreenlightRedlight_startArrow = "Fx_Map_GreenlightRedlight_startArrow";
            public const string Tex_Fx_StartArrow = "Tex_Fx_StartArrow";
            public const string Fx_Cosmetic_flycraft_58_light = "Fx_Cosmetic_flycraft_58_light";
            public const string Fx_Cosmetic_flycraft_58_light_ingame = "Fx_Cosmetic_flycraft_58_light_ingame";
            public const string Fx_Map_TilesFall_startArrow = "Fx_Map_TilesFall_startArrow";
            public const string P_Fx_Flycraft_58_Light2 = "P_Fx_Flycraft_58_Light2";
            public const string Tex_Fx_Light_gradient2 = "Tex_Fx_Light_gradient2";
            /// <summary>
            /// Fx_Map_OctacleRacing_startArrow keeps the spelling of its value, which differs from
            /// the ObstacleRacing prefix used by the effect keys above, so a text search for one
            /// spelling will not find the other.
            /// </summary>
            public const string Fx_Map_OctacleRacing_startArrow = "Fx_Map_OctacleRacing_startArrow";
            public const string Tex_Fx_battleend_gruhh = "Tex_Fx_battleend_gruhh";
            public const string Fx_BattleEnd_gruhh = "Fx_BattleEnd_gruhh";
            public const string Fx_Battleend_Victory = "Fx_Battleend_Victory";
            public const string Fx_Battleend_Victory_Smoke = "Fx_Battleend_Victory_Smoke";
            /// <summary>
            /// Unlike most entries, this value is a full project path with folders and a .png
            /// extension. The name is built from the whole path with slashes and the dot removed
            /// and hyphens turned into underscores, which gives the long identifier. The value is
            /// not equal to the short name Tex_Fx_UI_ingame_Banner, so the two strings are
            /// different keys.
            /// </summary>
            public const string AssetsAssetResourcesGamefeel_ResourcesVFX_ResourcesVFX_GUITextureTex_Fx_UI_ingame_Bannerpng = "Assets/AssetResources/Gamefeel-Resources/VFX-Resources/VFX-GUI/Texture/Tex_Fx_UI_ingame_Banner.png";
            public const string AssetsAssetResourcesGamefeel_ResourcesVFX_ResourcesVFX_GUITextureTex_Fx_UI_ingame_mosaicpng = "Assets/AssetResources/Gamefeel-Resources/VFX-Resources/VFX-GUI/Texture/Tex_Fx_UI_ingame_mosaic.png";
            public const string AssetsAssetResourcesGamefeel_ResourcesVFX_ResourcesVFX_GUITextureTex_Fx_UI_ingame_MosiacMaskpng = "Assets/AssetResources/Gamefeel-Resources/VFX-Resources/VFX-GUI/Texture/Tex_Fx_UI_ingame_MosiacMask.png";
            public const string AssetsAssetResourcesGamefeel_ResourcesVFX_ResourcesVFX_GUITextureTex_Fx_UI_ingame_qualifiedpng = "Assets/AssetResources/Gamefeel-Resources/VFX-Resources/VFX-GUI/Texture/Tex_Fx_UI_ingame_qualified.png";
            /// <summary>
            /// Tex_Fx_UI_ingame_Rock sits among path keys but is a short name; both forms are mixed
            /// in this block, so check each value rather than assuming its form from the entries
            /// next to it.
            /// </summary>
            public const string Tex_Fx_UI_ingame_Rock = "Tex_Fx_UI_ingame_Rock";
            public const string Tex_Fx_Smoke3 = "Tex_Fx_Smoke3";
            /// <summary>
            /// The file name in this path uses hyphens, Tex_Fx_UI-ingame-RoundOver.png, which the
            /// identifier turns into underscores, so the name alone cannot show whether the file
            /// uses hyphens or underscores; the value is the one to trust.
            /// </summary>
            public const string AssetsAssetResourcesGamefeel_ResourcesVFX_ResourcesVFX_GUITextureTex_Fx_UI_ingame_RoundOverpng = "Assets/AssetResources/Gamefeel-Resources/VFX-Resources/VFX-GUI/Texture/Tex_Fx_UI-ingame-RoundOver.png";
            public const string AssetsAssetResourcesGamefeel_ResourcesVFX_ResourcesVFX_GUITextureTex_Fx_UI_ingame_Eliminatedpng = "Assets/AssetResources/Gamefeel-Resources/VFX-Resources/VFX-GUI/Texture/Tex_Fx_UI-ingame-Eliminated.png";
            public const string AssetsAssetResourcesGamefeel_ResourcesVFX_ResourcesVFX_GUITextureTex_Fx_UI_Explo_blastringpng = "Assets/AssetResources/Gamefeel-Resources/VFX-Resources/VFX-GUI/Texture/Tex_Fx_UI_Explo_blastring.png";
            public const string Fx_Battleend_bear_flash_L = "Fx_Battleend_bear_flash_L";
            public const string Fx_Battleend_bear_slash_L = "Fx_Battleend_bear_slash_L";
            public const string P_Fx_Battleend_light = "P_Fx_Battleend_light";
            public const string Fx_Battleend_bear_flash_R = "Fx_Battleend_bear_flash_R";
            public const string Tex_Fx_Slash3 = "Tex_Fx_Slash3";
            public const string Tex_Fx_Flash4 = "Tex_Fx_Flash4";
            public const string Fx_Battleend_bear_slash_R = "Fx_Battleend_bear_slash_R";
            /// <summary>
            /// The value Fx_Battleend_hero_light (2) ends in a space and a number in parentheses;
            /// the space becomes an underscore and the parentheses are dropped, so the name ends in
            /// _2, while a caller must still pass the value with its parentheses to get this key.
            /// </summary>
            public const string Fx_Battleend_hero_light_2 = "Fx_Battleend_hero_light (2)";
        }
    }
}
