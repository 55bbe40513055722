/*
 * Holds string constants grouped into nested sealed classes of the partial AddressableKey class,
 * each group collecting the keys for one mode, map or localization table. Each constant's name is
 * its value with spaces and hyphens turned into underscores, so a caller writes
 * AddressableKey.Ingame_ModeTilesFall_Common.Tile instead of the literal "Tile". There are no
 * methods, instance members or shared state; the nested classes only scope names, so the same key
 * text can appear in several groups without clashing. Because the members are const, C# copies
 * their values into every assembly that uses them at compile time, so a changed value reaches
 * callers only when they are recompiled.
 */
namespace Quarito.CodeGen.Addressables
{
    public sealed partial class AddressableKey {
        /// <summary>
        /// Keys shared by the tile-falling mode regardless of map: colors, configs, sounds, bot
        /// behaviour assets and camera presets. Changing a value changes the string every caller
        /// receives while the name stays the same, so callers get no compile error.
        /// </summary>
        public sealed class Ingame_ModeTilesFall_Common {
            public const string GreenColor = "GreenColor";
            /// <summary>
            /// TileFall_Player_Entity holds "TileFall Player Entity", because each space in the
            /// value becomes one underscore in the name.
            /// </summary>
            public const string TileFall_Player_Entity = "TileFall Player Entity";
            public const string TileFall_WrongTile = "TileFall_WrongTile";
            public const string DollyTrack_TileFall = "DollyTrack TileFall";
            public const string OrangeColor = "OrangeColor";
            public const string QTilesFall_System_Config = "QTilesFall System Config";
            public const string YellowColor = "YellowColor";
            public const string Game_Timer = "Game Timer";
            public const string Path_TileFall = "Path TileFall";
            public const string TileFall_TileFlip = "TileFall_TileFlip";
            /// <summary>
            /// Sound keys keep their prefix and casing verbatim in both name and value.
            /// snd_sfx_tileFall_RightTile below has a lowercase t in both, so the casing of a name
            /// follows its value, not the names around it.
            /// </summary>
            public const string snd_sfx_TileFall_TileWrong = "snd_sfx_TileFall_TileWrong";
            public const string TileSpawnController = "TileSpawnController";
            public const string TileFall_TileShake = "TileFall_TileShake";
            public const string TileFall_RightTile = "TileFall_RightTile";
            public const string Tile = "Tile";
            public const string RedColor = "RedColor";
            public const string snd_sfx_TileFall_TileShake = "snd_sfx_TileFall_TileShake";
            public const string GameInformation = "GameInformation";
            public const string snd_sfx_tileFall_RightTile = "snd_sfx_tileFall_RightTile";
            public const string TileFallPlayGround = "TileFallPlayGround";
            public const string TileFall_Canvas = "TileFall Canvas";
            public const string snd_sfx_TileFall_TileFlip = "snd_sfx_TileFall_TileFlip";
            public const string TileFallSound = "TileFallSound";
            public const string LookAt_TileFall = "LookAt TileFall";
            public const string TilesFall_Character_Config = "TilesFall Character Config";
            public const string TilesFall_Tutorial_Character_Config = "TilesFall Tutorial Character Config";
            public const string TileFall_Bot_Entity = "TileFall Bot Entity";
            public const string TileFall_Tutorial_Bot_Entity = "TileFall Tutorial Bot Entity";
            /// <summary>
            /// Behaviour-tree keys come in normal and tutorial pairs: graph, blackboard, blackboard
            /// initializer and default config. Adding a key to one side does not add its
            /// counterpart.
            /// </summary>
            public const string BTTilesFall = "BTTilesFall";
            public const string BTTilesFallTutorialBlackboard = "BTTilesFallTutorialBlackboard";
            public const string BTTilesFallBlackboard = "BTTilesFallBlackboard";
            public const string BTTilesFallTutorialBlackboardInitializer = "BTTilesFallTutorialBlackboardInitializer";
            public const string BTTilesFallBlackboardInitializer = "BTTilesFallBlackboardInitializer";
            public const string BTTilesFallTutorial = "BTTilesFallTutorial";
            public const string Camera_Preset_TileFall = "Camera Preset TileFall";
            public const string Camera_Preset_TileFall_Tutorial = "Camera Preset TileFall Tutorial";
            public const string TileFall_Analyst = "TileFall Analyst";
            public const string BTTilesFallDefaultConfig = "BTTilesFallDefaultConfig";
            public const string BTTilesFallTutorialDefaultConfig = "BTTilesFallTutorialDefaultConfig";
            public const string BotBrainConfigTilesFall = "BotBrainConfigTilesFall";
            /// <summary>
            /// The level keys are declared in the order 1, 5, 2, 3, 4. For const fields,
            /// declaration order has no effect on any value or lookup.
            /// </summary>
            public const string BotTilesFallLevel1 = "BotTilesFallLevel1";
            public const string BotTilesFallLevel5 = "BotTilesFallLevel5";
            public const string BotTilesFallLevel2 = "BotTilesFallLevel2";
            public const string BotTilesFallLevel3 = "BotTilesFallLevel3";
            public const string BotTilesFallLevel4 = "BotTilesFallLevel4";
        }
        
        /// <summary>
        /// Map-specific keys for the tile-falling mode on the ToyStory map, kept apart from the
        /// common set above.
        /// </summary>
        public sealed class Ingame_ModeTilesFall_TilesFall_ToyStory {
            public const string TilesFall = "TilesFall";
            public const string TilesFallMap_mesh = "TilesFallMap_mesh";
            public const string TilesFallMap = "TilesFallMap";
            public const string TileFall_Collider = "TileFall Collider";
            public const string TileFall_Tile_Entity = "TileFall Tile Entity";
            public const string TileFall_Map = "TileFall Map";
            public const string TilesFall_Tutorial = "TilesFall_Tutorial";
            public const string TilesFall_TutorialMap = "TilesFall_TutorialMap";
            public const string TilesFall_TutorialMap_mesh = "TilesFall_TutorialMap_mesh";
            public const string TileFall_FullMap = "TileFall FullMap";
            /// <summary>
            /// A space-hyphen-space sequence maps to three underscores, so "BaseCanvas - TileFall"
            /// becomes BaseCanvas___TileFall.
            /// </summary>
            public const string BaseCanvas___TileFall = "BaseCanvas - TileFall";
            public const string BaseCanvas___TileFall_Tutorial = "BaseCanvas - TileFall Tutorial";
            public const string TileFall_Tile_Tutprial_Entity = "TileFall Tile Tutprial Entity";
            public const string MapContain = "MapContain";
            public const string Prefab_Bear_TF_ingame_Variant = "Prefab_Bear_TF_ingame Variant";
        }
        
        /// <summary>
        /// Keys for the laser mode's map. Several sound keys (snd_sfx_laserDance_...) sit beside
        /// differently named keys such as LaserDance_BombExplode, each with its own value.
        /// </summary>
        public sealed class Ingame_ModeLaserDance_LaserDance_ToyStory {
            public const string LaserDance = "LaserDance";
            public const string LaserDanceMap = "LaserDanceMap";
            public const string LaserDanceMap_mesh = "LaserDanceMap_mesh";
            public const string LightingData = "LightingData";
            /// <summary>
            /// A single hyphen maps to one underscore, so "ReflectionProbe-0" becomes
            /// ReflectionProbe_0. The same name and value recur in the flag-capture class, which
            /// compiles because each nested class is its own scope.
            /// </summary>
            public const string ReflectionProbe_0 = "ReflectionProbe-0";
            public const string snd_sfx_laserDance_bombBounce = "snd_sfx_laserDance_bombBounce";
            public const string snd_sfx_laserDance_bombExplode = "snd_sfx_laserDance_bombExplode";
            public const string snd_sfx_laserDance_JumpLaser = "snd_sfx_laserDance_JumpLaser";
            public const string snd_sfx_laserDance_LaserBeam = "snd_sfx_laserDance_LaserBeam";
            public const string snd_sfx_laserDance_playerTouchLaser = "snd_sfx_laserDance_playerTouchLaser";
            public const string LaserDance_BombBounce = "LaserDance_BombBounce";
            public const string LaserDance_BombBound = "LaserDance_BombBound";
            public const string LaserDance_LaserBeam = "LaserDance_LaserBeam";
            public const string LaserDance_JumpLaser = "LaserDance_JumpLaser";
            public const string LaserDance_BombExplode = "LaserDance_BombExplode";
            public const string LaserDance_TouchLaser = "LaserDance_TouchLaser";
            public const string LaserDanceSoundController = "LaserDanceSoundController";
            public const string Bot_LaserDance_Player_Entity = "Bot LaserDance Player Entity";
            public const string Laser_Sound = "Laser Sound";
            public const string BaseCanvas___LaserDance = "BaseCanvas - LaserDance";
            public const string QLaserDance_System_Config = "QLaserDance System Config";
        }
        
        /// <summary>
        /// Keys for the flag-capture mode on the KingOfJungle map.
        /// </summary>
        public sealed class Ingame_ModeCaptureTheFlag_CaptureTheFlag_KingOfJungle {
            public const string Flagpole = "Flagpole";
            public const string CaptureTheFlag = "CaptureTheFlag";
            public const string CaptureTheFlag_KingOfJungle = "CaptureTheFlag_KingOfJungle";
            public const string CaptureTheFlag_mesh = "CaptureTheFlag_mesh";
            public const string LightingData = "LightingData";
            public const string ReflectionProbe_0 = "ReflectionProbe-0";
            public const string BlueGate = "BlueGate";
        }
        
        /// <summary>
        /// This class and the next declare no constants, so any reference to a key through them
        /// fails to compile until members are added to their bodies. They are not partial, so no
        /// other declaration can add members to them.
        /// </summary>
        public sealed class IngameCaptureTheFlag_Common {
        }
        
        public sealed class IngameCaptureTheFlag_KingOfJungle {
        }
        
        /// <summary>
        /// The localization table classes are likewise empty; each gives a language and region code
        /// a class name but holds no keys.
        /// </summary>
        public sealed class Localization_Asset_Tables_Japanese_Japan_ja_JP {
        }
        
        public sealed class Localization_Asset_Tables_Chinese_Simplified_zh_CN {
        }
        
        public sealed class Localization_Asset_Tables_English_en {
        }
        
        public sealed class Localization_Asset_Tables_Vietnamese_vi {
        }
    }
}
