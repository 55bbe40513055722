namespace Quarito.CodeGen.Addressables {
    /// <summary>
    /// Constant addressable key paths. DO NOT EDIT. MANAGED BY Addressables Code Generator.
    /// </summary>
    public sealed partial class AddressableKey {
        public sealed class Ingame_ModeGreenLightRedLightScript_Common {
            public const string MiniBear = "MiniBear";
            public const string Control_PC_1 = "Control PC (1)";
            public const string CanvasUIGreenRed = "CanvasUIGreenRed";
            public const string _10506695_upbeat_casual_loop_9_by_gameaudiosource_preview = "10506695_upbeat-casual-loop-9_by_gameaudiosource_preview";
            public const string UI_ingame_red_bar = "UI-ingame-red-bar";
            public const string bear_dance_1 = "bear_dance_1";
            public const string bear_dance_2 = "bear_dance_2";
            public const string bear_dance_3 = "bear_dance_3";
            public const string GreenLightRedLightCanvas = "GreenLightRedLightCanvas";
            public const string Bear = "Bear";
            public const string FX_Slash_Prototype = "FX_Slash_Prototype";
            public const string GreenLightRedLight = "GreenLightRedLight";
            public const string UI_AVT2 = "UI-AVT2";
            public const string bear_lookingAround_1 = "bear_lookingAround_1";
            public const string SFX_bearPunch_Prototype = "SFX_bearPunch_Prototype";
            public const string S4 = "S4";
            public const string GreenLightSound = "GreenLightSound";
            public const string snd_music_toystory = "snd_music_toystory";
            public const string GreenRedGameManager = "GreenRedGameManager";
            public const string QGreenLightRedLight_System_Config = "QGreenLightRedLight System Config";
            public const string UI_ingame_avt_bear = "UI-ingame-avt-bear";
            public const string Player_Entity_Red_Green = "Player Entity_Red_Green";
            public const string FX_Smash_Prototype = "FX_Smash_Prototype";
            public const string FX_Tail_Hero_Prototype = "FX_Tail_Hero_Prototype";
            public const string IngameSoundManagerGreenRed = "IngameSoundManagerGreenRed";
            public const string ss4b = "ss4b";
            public const string RedLightSound = "RedLightSound";
            public const string snd_vo_Redlight = "snd_vo_Redlight";
            public const string greenlightredlight = "greenlightredlight";
            public const string FX_Impact_Ground_Prototype = "FX_Impact_Ground_Prototype";
            public const string DollyTrack_GLRL = "DollyTrack GLRL";
            public const string GreenLightRedLight_Mesh = "GreenLightRedLight_Mesh";
            public const string snd_vo_Greenlight = "snd_vo_Greenlight";
            public const string GreenLightRedLight_Character_Config_Asset = "GreenLightRedLight Character Config Asset";
            public const string MiniBearPunchSound = "MiniBearPunchSound";
            public const string PlayGroundNew = "PlayGroundNew";
            public const string FX_SmokeBear_Prototype = "FX_SmokeBear_Prototype";
            public const string Path_GLRL = "Path GLRL";
            public const string UI_AVT = "UI-AVT";
            public const string UI_ingame_green_bar = "UI-ingame-green-bar";
            public const string bear_lookingAround_2 = "bear_lookingAround_2";
            public const string bear_turnAround_in = "bear_turnAround_in";
            public const string bear_turnAround_in_idle = "bear_turnAround_in_idle";
            public const string bear_turnAround_out = "bear_turnAround_out";
            public const string bear_turnAround_out_idle = "bear_turnAround_out_idle";
            public const string MiniBear_Attack1 = "MiniBear_Attack1";
            public const string MiniBear_Attack2 = "MiniBear_Attack2";
            public const string MiniBear_Idle = "MiniBear_Idle";
            public const string bearAnimator = "bearAnimator";
            public const string D_Bear_Ingame = "D_Bear_Ingame";
            public const string D_Bear_IngameMat = "D_Bear_IngameMat";
            public const string D_Bear_Ingame_face = "D_Bear_Ingame_face";
            public const string D_Bear_Ingame_faceMat = "D_Bear_Ingame_faceMat";
            public const string miniBearAnimator = "miniBearAnimator";
            public const string D_MiniBear_Ingame = "D_MiniBear_Ingame";
            public const string M_D_MiniBear_Ingame = "M_D_MiniBear_Ingame";
            public const string Bot_Entity_Red_Green_Variant = "Bot Entity_Red_Green Variant";
            public const string NavMesh = "NavMesh";
            public const string GreenLightRedLight_Navmesh_data = "GreenLightRedLight_Navmesh_data";
            public const string GreenLightRedLight_Navmesh = "GreenLightRedLight_Navmesh";
            public const string BTGreenRed = "BTGreenRed";
            public const string snd_sfx_bearAppear = "snd_sfx_bearAppear";
            public const string snd_sfx_bearPunch = "snd_sfx_bearPunch";
            public const string snd_sfx_bear_FlyUp = "snd_sfx_bear_FlyUp";
            public const string snd_sfx_bear_goundImpact = "snd_sfx_bear_goundImpact";
            public const string MiniBearAppearSound = "MiniBearAppearSound";
            public const string PlayerFlyUpSound = "PlayerFlyUpSound";
            public const string PlayerGroundImpactSound = "PlayerGroundImpactSound";
            public const string Main_VC_Variant_GreenRed = "Main VC Variant GreenRed";
            public const string SFX_bearAppear_Prototype = "SFX_bearAppear_Prototype";
            public const string SFX_bearFlyUp_Prototype = "SFX_bearFlyUp_Prototype";
            public const string SFX_bearGroundImpact_Prototype = "SFX_bearGroundImpact_Prototype";
            public const string LookAt_GLRL = "LookAt GLRL";
            public const string snd_sfx_wooshing = "snd_sfx_wooshing";
            public const string snd_sfx_chimes = "snd_sfx_chimes";
            public const string GreenRedNormalConfig = "GreenRedNormalConfig";
            public const string GreenRedEasyConfig = "GreenRedEasyConfig";
            public const string GreenLightRedLight_Tutorial_Character_Config_Asset = "GreenLightRedLight Tutorial Character Config Asset";
            public const string GreenRed_Tutorial_Bot_Entity = "GreenRed Tutorial Bot Entity";
            public const string GreenLightRedLight_TutorialMap = "GreenLightRedLight_TutorialMap";
            public const string GreenLightRedLight_TutorialMap_mesh = "GreenLightRedLight_TutorialMap_mesh";
            public const string BaseCanvas___GLRL_Tutorial = "BaseCanvas - GLRL Tutorial";
            public const string BaseCanvas___GLRL = "BaseCanvas - GLRL";
            public const string GreenLightRedLight_TutorialMap_Navmesh_data = "GreenLightRedLight_TutorialMap_Navmesh_data";
            public const string GreenLightRedLight_TutorialMap_Navmesh = "GreenLightRedLight_TutorialMap_Navmesh";
            public const string GreenRedTutorialConfig = "GreenRedTutorialConfig";
            public const string snd_sfx_minion_sad1 = "snd_sfx_minion_sad1";
            public const string snd_sfx_minion_laugh2 = "snd_sfx_minion_laugh2";
            public const string snd_sfx_minion_laugh1 = "snd_sfx_minion_laugh1";
            public const string Anim_Ingame_Bear_HotPotato_idle = "Anim_Ingame_Bear_HotPotato_idle";
            public const string Anim_Ingame_Bear_HotPotato_dance = "Anim_Ingame_Bear_HotPotato_dance";
            public const string snd_sfx_minion_laugh3 = "snd_sfx_minion_laugh3";
            public const string Animator_Ingame_Bear_HotPotato = "Animator_Ingame_Bear_HotPotato";
            public const string snd_sfx_minion_sad2 = "snd_sfx_minion_sad2";
            public const string BotGreenRedLevel2 = "BotGreenRedLevel2";
            public const string BotGreenRedLevel1 = "BotGreenRedLevel1";
            public const string BotBrainConfigGreenRed = "BotBrainConfigGreenRed";
            public const string PlayGroundNew_Variant = "PlayGroundNew Variant";
            public const string BotGreenRedLevel3 = "BotGreenRedLevel3";
            public const string BotGreenRedLevel4 = "BotGreenRedLevel4";
            public const string BotGreenRedLevel5 = "BotGreenRedLevel5";
            public const string BTGreenRedDefaultConfig = "BTGreenRedDefaultConfig";
            public const string BTGreenRedBlackboardInitializer = "BTGreenRedBlackboardInitializer";
            public const string BTGreenRedBlackboard = "BTGreenRedBlackboard";
            public const string BTGreenRedTutorialBlackboard = "BTGreenRedTutorialBlackboard";
            public const string BTGreenRedTutorialBlackboardInitializer = "BTGreenRedTutorialBlackboardInitializer";
            public const string BTGreenRedTutorial = "BTGreenRedTutorial";
            public const string Anim_Ingame_Bear_TileFall_Walk = "Anim_Ingame_Bear_TileFall_Walk";
            public const string Anim_Ingame_Bear_TileFall_Wave = "Anim_Ingame_Bear_TileFall_Wave";
            public const string Anim_Ingame_Bear_TileFall_Idle = "Anim_Ingame_Bear_TileFall_Idle";
            public const string Bear_TileFall_animController = "Bear_TileFall_animController";
            public const string Animator_Ingame_GoalBear_GLRL = "Animator_Ingame_GoalBear_GLRL";
            public const string Anim_Ingame_Drummer_GLRL = "Anim_Ingame_Drummer_GLRL";
            public const string Animator_Ingame_Drummer_GLRL = "Animator_Ingame_Drummer_GLRL";
            public const string Anim_Ingame_GoalBear_GLRL = "Anim_Ingame_GoalBear_GLRL";
            public const string GreenLightRedLight_Tutorial = "GreenLightRedLight_Tutorial";
            public const string GreenLightRedLight_Analyst = "GreenLightRedLight Analyst";
            public const string GreenRedHardConfig = "GreenRedHardConfig";
            public const string snd_sfx_bearPunch_BE = "snd_sfx_bearPunch_BE";
            public const string GreenRedGameManagerTutorial_Variant = "GreenRedGameManagerTutorial Variant";
            public const string BTGreenRedTutorialDefaultConfig = "BTGreenRedTutorialDefaultConfig";
            public const string Camera_Preset_GreenLightRedLightVariant = "Camera Preset GreenLightRedLightVariant";
            public const string GreenLightRedLightCanvas_Tutorial = "GreenLightRedLightCanvas Tutorial";
            public const string UI_ingame_bear_redpower = "UI-ingame-bear-redpower";
            public const string QGreenLightRedLightTutorial_System_Config = "QGreenLightRedLightTutorial System Config";
        }
        
        public sealed class Ingame_ModeObstacleRacing_Common {
            public const string Path_ObstacleRacing = "Path ObstacleRacing";
            public const string PathTutorial = "PathTutorial";
            public const string Flower = "Flower";
            public const string Obstacle_Racing_Character_Config_Asset = "Obstacle Racing Character Config Asset";
            public const string QObstacleRacing_System_Config = "QObstacleRacing System Config";
            public const string LookAt_ObstacleRacing = "LookAt ObstacleRacing";
            public const string DollyTrackTutorial = "DollyTrackTutorial";
            public const string LookAtTutorial = "LookAtTutorial";
            public const string Canvas_UI_Obstace_Racing = "Canvas UI Obstace Racing";
            public const string DollyTrack_ObstacleRacing = "DollyTrack ObstacleRacing";
            public const string ObstacleRacing_Bot_Entity_Variant = "ObstacleRacing Bot Entity Variant";
            public const string Spawn_Point_Group = "Spawn Point Group";
            public const string Obstacle_Racing_Tutorial_Character_Config_Asset = "Obstacle Racing Tutorial Character Config Asset";
            public const string ObstacleRacing_Tutorial_Bot_Entity_Variant = "ObstacleRacing Tutorial Bot Entity Variant";
            public const string ObstacleRacingAnalytic = "ObstacleRacingAnalytic";
            public const string BTObstacleRacing = "BTObstacleRacing";
            public const string BTObstacleRacingTutorial = "BTObstacleRacingTutorial";
            public const string BotBrainConfigObstacleRacing = "BotBrainConfigObstacleRacing";
            public const string BotObstacleRacingLevel1 = "BotObstacleRacingLevel1";
            public const string BotObstacleRacingLevel2 = "BotObstacleRacingLevel2";
            public const string BotObstacleRacingLevel3 = "BotObstacleRacingLevel3";
            public const string BotObstacleRacingLevel4 = "BotObstacleRacingLevel4";
            public const string BotObstacleRacingLevel5 = "BotObstacleRacingLevel5";
            public const string BTObstacleRacingDefaultConfig = "BTObstacleRacingDefaultConfig";
            public const string BTObstacleRacingTutorialDefaultConfig = "BTObstacleRacingTutorialDefaultConfig";
            public const string BTObstacleRacingBlackboard = "BTObstacleRacingBlackboard";
            public const string BTObstacleRacingBlackboardInitializer = "BTObstacleRacingBlackboardInitializer";
            public const string BTObstacleRacingTutorialBlackboard = "BTObstacleRacingTutorialBlackboard";
            public const string BTObstacleRacingTutorialBlackboardInitializer = "BTObstacleRacingTutorialBlackboardInitializer";
            public const string QObstacleRacingTutorial_System_Config = "QObstacleRacingTutorial System Config";
            public const string Camera_Preset_ObstacleRacing_EASY = "Camera Preset ObstacleRacing EASY";
            public const string Camera_Preset_ObstacleRacing_NORMAL = "Camera Preset ObstacleRacing NORMAL";
            public const string Camera_Preset_ObsatcleRacing_HARD = "Camera Preset ObsatcleRacing HARD";
            public const string Canvas_UI_Obstace_Racing_Tutorial = "Canvas UI Obstace Racing Tutorial";
            public const string BTGhost = "BTGhost";
            public const string BTGhostBlackboard = "BTGhostBlackboard";
            public const string BTGhostBlackboardInitializer = "BTGhostBlackboardInitializer";
            public const string GHOST_Entity_Variant = "GHOST Entity Variant";
            public const string IngameSkinConfig_0a_Raidon_ghost = "IngameSkinConfig_0a_Raidon_ghost";
        }
        
        public sealed class Ingame_ModeHotPotato_Common {
            public const string Collect_Star_Sliding_Collider_Parameter_Asset = "Collect Star Sliding Collider Parameter Asset";
            public const string Star_Spawn_Data_Asset = "Star Spawn Data Asset";
            public const string Path_HotPotato = "Path HotPotato";
            public const string Bomb_Mark_Collider_Parameter_Asset = "Bomb Mark Collider Parameter Asset";
            public const string BombPrefab = "BombPrefab";
            public const string Player_Entity___HotPotato_Mode_New = "Player Entity - HotPotato Mode New";
            public const string Star = "Star";
            public const string LookAt_HotPotato = "LookAt HotPotato";
            public const string HotPotatoCanvas = "HotPotatoCanvas";
            public const string FX_Opening_Star_Variant = "FX_Opening_Star Variant";
            public const string Spring = "Spring";
            public const string Collect_Star_Collider_Parameter_Asset = "Collect Star Collider Parameter Asset";
            public const string GameParameterAsset = "GameParameterAsset";
            public const string Hot_Potato_Character_Config_Asset = "Hot Potato Character Config Asset";
            public const string StartPhysicConfig = "StartPhysicConfig";
            public const string StarSpinAnim = "StarSpinAnim";
            public const string Fx_HotPotato_Starbuff_Variant = "Fx_HotPotato_Starbuff Variant";
            public const string Bomb_Mark_Sliding_Collider_Parameter_Asset = "Bomb Mark Sliding Collider Parameter Asset";
            public const string QHot_Potato_System_Config = "QHot Potato System Config";
            public const string Spawn_Data_Asset = "Spawn Data Asset";
            public const string Spawn_Star_Surrounding_Parameter_Asset = "Spawn Star Surrounding Parameter Asset";
            public const string Player_Entity___HotPotato_Mode = "Player Entity - HotPotato Mode";
            public const string DollyTrack_HotPotato = "DollyTrack HotPotato";
            public const string ListBombGameObject = "ListBombGameObject";
            public const string Game_Information = "Game Information";
            public const string ListBombMatAsset = "ListBombMatAsset";
            public const string BombImpulseSource = "BombImpulseSource";
            public const string boom = "boom";
            public const string Glow_boom = "Glow-boom";
            public const string boom_white = "boom-white";
            public const string Fx_Hotpotato_energy_Variant = "Fx_Hotpotato_energy Variant";
            public const string Fx_Hotpotato_energy_opening_Variant = "Fx_Hotpotato_energy_opening Variant";
            public const string BTHotPotato = "BTHotPotato";
            public const string Bot_Player_Entity___HotPotato_Mode_Variant = "Bot Player Entity - HotPotato Mode Variant";
            public const string HPJumpPoint = "HPJumpPoint";
            public const string PlayerDetectRange = "PlayerDetectRange";
            public const string HPWayPoint = "HPWayPoint";
            public const string BaseCanvas___HotPotato = "BaseCanvas - HotPotato";
            public const string BotHotPotatoLevel4 = "BotHotPotatoLevel4";
            public const string BotHotPotatoLevel2 = "BotHotPotatoLevel2";
            public const string BotHotPotatoLevel5 = "BotHotPotatoLevel5";
            public const string BotHotPotatoLevel3 = "BotHotPotatoLevel3";
            public const string BotHotPotatoLevel1 = "BotHotPotatoLevel1";
            public const string BotBrainConfigHotPotato = "BotBrainConfigHotPotato";
            public const string BTHotPotatoDefaultConfig = "BTHotPotatoDefaultConfig";
            public const string BTHotPotatoBlackboard = "BTHotPotatoBlackboard";
            public const string BTHotPotatoBlackboardInitializer = "BTHotPotatoBlackboardInitializer";
            public const string AnnouceEliminated = "AnnouceEliminated";
            public const string Camera_Preset_Variant = "Camera Preset Variant";
            public const string HotPotato_Analyst = "HotPotato Analyst";
            public const string HotPotatoMainComp = "HotPotatoMainComp";
            public const string StarCountCanvas = "StarCountCanvas";
        }
        
        public sealed class Ingame_ModeHotPotato_HotPotato_SoccerField {
            public const string HotPotato_SoccerField = "HotPotato_SoccerField";
            public const string BombFuseSound = "BombFuseSound";
            public const string snd_sfx_impact_v2 = "snd_sfx_impact_v2";
            public const string MapHotPotato_Origin = "MapHotPotato Origin";
            public const string ImpactSound = "ImpactSound";
            public const string HotPotatoMap_mesh = "HotPotatoMap_mesh";
            public const string SoccerLeg_DropDown_Animation_Curve_Parameter_Asset = "SoccerLeg DropDown Animation Curve Parameter Asset";
            public const string HotPotatoMap_Navmesh = "HotPotatoMap_Navmesh";
            public const string StarCollectSound = "StarCollectSound";
            public const string StarSpawnSound = "StarSpawnSound";
            public const string snd_music_toystory = "snd_music_toystory";
            public const string SFX_ImpactBearKick_Prototype = "SFX_ImpactBearKick_Prototype";
            public const string HotPotatoMap_Navmesh_data = "HotPotatoMap_Navmesh_data";
            public const string SFX_BombFuse_Prototype = "SFX_BombFuse_Prototype";
            public const string SFX_BearPillarRoll_Prototype = "SFX_BearPillarRoll_Prototype";
            public const string snd_sfx_bomb_fuse_loop = "snd_sfx_bomb_fuse_loop";
            public const string snd_sfx_star_get = "snd_sfx_star_get";
            public const string SoccerLeg_Shoot_Animation_Curve_Parameter_Asset = "SoccerLeg Shoot Animation Curve Parameter Asset";
            public const string snd_sfx_star_collect = "snd_sfx_star_collect";
            public const string MapHotPotato_Old = "MapHotPotato Old";
            public const string snd_sfx_bomb_explode = "snd_sfx_bomb_explode";
            public const string HPBot = "HPBot";
            public const string bear_kick_all = "bear_kick_all";
            public const string SFX_StarSpawn_Prototype = "SFX_StarSpawn_Prototype";
            public const string BearKick = "BearKick";
            public const string BearHold = "BearHold";
            public const string snd_sfx_HotPotato_Bear_Rail = "snd_sfx_HotPotato_Bear_Rail";
            public const string HotPotatoMap = "HotPotatoMap";
            public const string SFX_StarCollect_Prototype = "SFX_StarCollect_Prototype";
            public const string BombExplodeSound = "BombExplodeSound";
            public const string SFX_BombExplode_Prototype = "SFX_BombExplode_Prototype";
            public const string MapHotPotato_New = "MapHotPotato New";
            public const string NavMesh = "NavMesh";
            public const string SoccerLegs2 = "SoccerLegs2";
            public const string SoccerLegs3 = "SoccerLegs3";
            public const string SoccerLegs3Set = "SoccerLegs3Set";
            public const string SoccerLegs2Set = "SoccerLegs2Set";
            public const string snd_sfx_HotPotato_Bear_Hit = "snd_sfx_HotPotato_Bear_Hit";
            public const string BearPillarRollSound = "BearPillarRollSound";
            public const string minion_laugh1Sound = "minion_laugh1Sound";
            public const string minion_laugh2Sound = "minion_laugh2Sound";
            public const string minion_laugh3Sound = "minion_laugh3Sound";
            public const string minion_sad1Sound = "minion_sad1Sound";
            public const string minion_sad2Sound = "minion_sad2Sound";
        }
        
        public sealed class MinionAvatars {
            public const string MinionAvatar_0a_Raidon_base = "MinionAvatar_0a_Raidon_base";
            public const string MinionAvatar_0a_Raidon_skin01 = "MinionAvatar_0a_Raidon_skin01";
            public const string MinionAvatar_0a_Raidon_skin02 = "MinionAvatar_0a_Raidon_skin02";
            public const string MinionAvatar_0b_Serp_base = "MinionAvatar_0b_Serp_base";
            public const string MinionAvatar_0b_Serp_skin01 = "MinionAvatar_0b_Serp_skin01";
            public const string MinionAvatar_0b_Serp_skin02 = "MinionAvatar_0b_Serp_skin02";
            public const string MinionAvatar_0c_Veinka_base = "MinionAvatar_0c_Veinka_base";
            public const string MinionAvatar_0c_Veinka_skin01 = "MinionAvatar_0c_Veinka_skin01";
            public const string MinionAvatar_0c_Veinka_skin02 = "MinionAvatar_0c_Veinka_skin02";
            public const string MinionAvatar_0d_Morrod_base = "MinionAvatar_0d_Morrod_base";
            public const string MinionAvatar_0d_Morrod_skin01 = "MinionAvatar_0d_Morrod_skin01";
            public const string MinionAvatar_0e_Cluster_base = "MinionAvatar_0e_Cluster_base";
            public const string MinionAvatar_0e_Cluster_skin01 = "MinionAvatar_0e_Cluster_skin01";
            public const string MinionAvatar_0e_Cluster_skin02 = "MinionAvatar_0e_Cluster_skin02";
            public const string MinionAvatar_0f_SteelShot_base = "MinionAvatar_0f_SteelShot_base";
            public const string MinionAvatar_0f_SteelShot_skin01 = "MinionAvatar_0f_SteelShot_skin01";
            public const string MinionAvatar_0f_SteelShot_skin02 = "MinionAvatar_0f_SteelShot_skin02";
            public const string MinionAvatar_1a_ErrantGhost_base = "MinionAvatar_1a_ErrantGhost_base";
            public const string MinionAvatar_1a_ErrantGhost_skin01 = "MinionAvatar_1a_ErrantGhost_skin01";
            public const string MinionAvatar_1a_ErrantGhost_skin02 = "MinionAvatar_1a_ErrantGhost_skin02";
            public const string MinionAvatar_1b_Rei_base = "MinionAvatar_1b_Rei_base";
            public const string MinionAvatar_1b_Rei_skin01 = "MinionAvatar_1b_Rei_skin01";
            public const string MinionAvatar_1c_Destroid_base = "MinionAvatar_1c_Destroid_base";
            public const string MinionAvatar_1c_Destroid_skin01 = "MinionAvatar_1c_Destroid_skin01";
            public const string MinionAvatar_1d_Octopus_base = "MinionAvatar_1d_Octopus_base";
            public const string MinionAvatar_1e_Cala_base = "MinionAvatar_1e_Cala_base";
            public const string MinionAvatar_2a_Breaker_base = "MinionAvatar_2a_Breaker_base";
            public const string MinionAvatar_2a_Breaker_skin01 = "MinionAvatar_2a_Breaker_skin01";
            public const string MinionAvatar_2a_Breaker_skin02 = "MinionAvatar_2a_Breaker_skin02";
            public const string MinionAvatar_2b_Mortal_base = "MinionAvatar_2b_Mortal_base";
            public const string MinionAvatar_2b_Mortal_skin01 = "MinionAvatar_2b_Mortal_skin01";
            public const string MinionAvatar_2c_Lucy_base = "MinionAvatar_2c_Lucy_base";
            public const string MinionAvatar_2c_Lucy_skin01 = "MinionAvatar_2c_Lucy_skin01";
            public const string MinionAvatar_2c_Lucy_skin02 = "MinionAvatar_2c_Lucy_skin02";
            public const string MinionAvatar_2d_Benjamin_base = "MinionAvatar_2d_Benjamin_base";
            public const string MinionAvatar_3a_Shanna_base = "MinionAvatar_3a_Shanna_base";
            public const string MinionAvatar_3a_Shanna_skin02 = "MinionAvatar_3a_Shanna_skin02";
            public const string MinionAvatar_3b_Phoenix_base = "MinionAvatar_3b_Phoenix_base";
            public const string MinionAvatar_3b_Phoenix_skin01 = "MinionAvatar_3b_Phoenix_skin01";
            public const string MinionAvatar_3b_Phoenix_skin02 = "MinionAvatar_3b_Phoenix_skin02";
            public const string MinionAvatar_3c_Meiko_base = "MinionAvatar_3c_Meiko_base";
            public const string MinionAvatar_3c_Meiko_skin01 = "MinionAvatar_3c_Meiko_skin01";
            public const string MinionAvatar_3c_Meiko_skin02 = "MinionAvatar_3c_Meiko_skin02";
            public const string MinionAvatar_3d_Taekwon_base = "MinionAvatar_3d_Taekwon_base";
            public const string MinionAvatar_3d_Taekwon_skin01 = "MinionAvatar_3d_Taekwon_skin01";
            public const string MinionAvatar_4a_BigPapa_base = "MinionAvatar_4a_BigPapa_base";
            public const string MinionAvatar_4a_BigPapa_skin01 = "MinionAvatar_4a_BigPapa_skin01";
            public const string MinionAvatar_4a_BigPapa_skin02 = "MinionAvatar_4a_BigPapa_skin02";
            public const string MinionAvatar_4b_ElDragon_base = "MinionAvatar_4b_ElDragon_base";
            public const string MinionAvatar_4b_ElDragon_skin01 = "MinionAvatar_4b_ElDragon_skin01";
            public const string MinionAvatar_4b_ElDragon_skin02 = "MinionAvatar_4b_ElDragon_skin02";
            public const string MinionAvatar_4c_Durass_base = "MinionAvatar_4c_Durass_base";
            public const string MinionAvatar_4c_Durass_skin01 = "MinionAvatar_4c_Durass_skin01";
            public const string MinionAvatar_4d_Culien_base = "MinionAvatar_4d_Culien_base";
            public const string MinionAvatar_4d_Culien_skin01 = "MinionAvatar_4d_Culien_skin01";
            public const string MinionAvatar_5a_Bathos_base = "MinionAvatar_5a_Bathos_base";
            public const string MinionAvatar_5a_Bathos_skin01 = "MinionAvatar_5a_Bathos_skin01";
            public const string MinionAvatar_5b_Velvet_base = "MinionAvatar_5b_Velvet_base";
            public const string MinionAvatar_5b_Velvet_skin01 = "MinionAvatar_5b_Velvet_skin01";
            public const string MinionAvatar_5c_KongKey_base = "MinionAvatar_5c_KongKey_base";
            public const string MinionAvatar_5c_KongKey_skin01 = "MinionAvatar_5c_KongKey_skin01";
            public const string MinionAvatar_5d_Mary_base = "MinionAvatar_5d_Mary_base";
            public const string MinionAvatar_5d_Mary_skin01 = "MinionAvatar_5d_Mary_skin01";
        }
        
        public sealed class MenuMinion_0a_Raidon {
            public const string Hero_menu_0a_Raidon_base = "Hero_menu_0a_Raidon_base";
            public const string Hero_menu_0a_Raidon_skin02 = "Hero_menu_0a_Raidon_skin02";
        }
        
        public sealed class MenuMinion_0b_Serp {
            public const string Hero_menu_0b_Serp_base = "Hero_menu_0b_Serp_base";
            public const string Hero_menu_0b_Serp_skin01 = "Hero_menu_0b_Serp_skin01";
            public const string Hero_menu_0b_Serp_skin02 = "Hero_menu_0b_Serp_skin02";
        }
        
        public sealed class MenuMinion_0c_Veinka {
            public const string Hero_menu_0c_Veinka_base = "Hero_menu_0c_Veinka_base";
            public const string Hero_menu_0c_Veinka_skin01 = "Hero_menu_0c_Veinka_skin01";
            public const string Hero_menu_0c_Veinka_skin02 = "Hero_menu_0c_Veinka_skin02";
        }
        
        public sealed class MenuMinion_0d_Morrod {
            public const string Hero_menu_0d_Morrod_base = "Hero_menu_0d_Morrod_base";
            public const string Hero_menu_0d_Morrod_skin01 = "Hero_menu_0d_Morrod_skin01";
        }
        
        public sealed class MenuMinion_0e_Cluster {
            public const string Hero_menu_0e_Cluster_base = "Hero_menu_0e_Cluster_base";
            public const string Hero_menu_0e_Cluster_skin01 = "Hero_menu_0e_Cluster_skin01";
            public const string Hero_menu_0e_Cluster_skin02 = "Hero_menu_0e_Cluster_skin02";
        }
        
        public sealed class MenuMinion_0f_SteelShot {
            public const string Hero_menu_0f_SteelShot_base = "Hero_menu_0f_SteelShot_base";
            public const string Hero_menu_0f_SteelShot_skin01 = "Hero_menu_0f_SteelShot_skin01";
            public const string Hero_menu_0f_SteelShot_skin02 = "Hero_menu_0f_SteelShot_skin02";
        }
        
        public sealed class MenuMinion_1b_Rei {
            public const string Hero_menu_1b_Rei_base = "Hero_menu_1b_Rei_base";
            public const string Hero_menu_1b_Rei_skin01 = "Hero_menu_1b_Rei_skin01";
        }
        
        public sealed class MenuMinion_1c_Destroid {
            public const string Hero_menu_1c_Destroid_base = "Hero_menu_1c_Destroid_base";
            public const string Hero_menu_1c_Destroid_skin01 = "Hero_menu_1c_Destroid_skin01";
        }
        
        public sealed class MenuMinion_2a_Breaker {
            public const string Hero_menu_2a_Breaker_base = "Hero_menu_2a_Breaker_base";
            public const string Hero_menu_2a_Breaker_skin01 = "Hero_menu_2a_Breaker_skin01";
            public const string Hero_menu_2a_Breaker_skin02 = "Hero_menu_2a_Breaker_skin02";
        }
        
        public sealed class MenuMinion_2b_Mortal {
            public const string Hero_menu_2b_Mortal_base = "Hero_menu_2b_Mortal_base";
        }
    }
}
