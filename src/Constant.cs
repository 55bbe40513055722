/*
 * Holds shared constants: store links, a platform link property, cached zero vectors and scene
 * name strings.
 */
using UnityEngine;

public static class Constant
{


    #region GameLink


    /// <summary>
    /// Link install có thể thay đổi theo Project.
    /// </summary>
    public const string LINK_GAME_ANDROID = "https://play.google.com/store/apps/details?id=com.example.samplegame";
    public const string LINK_GAME_IOS = "https://apps.apple.com/us/app/sample-game/id0000000000";

    public const string LINK_GAME_PC = "thetan://";
    /// <summary>
    /// Returns the PC link on every platform; the Android and iOS constants are not read here.
    /// </summary>
    public static string LINK_GAME_BY_DEVICE
    {
        get
        {
            return LINK_GAME_PC;
        }
    }


    #endregion


    /// <summary>
    /// Static readonly copies of the zero vectors; Vector2 and Vector3 are structs, so each read
    /// yields a copy.
    /// </summary>
    public static readonly Vector2 Vecter2Zero = Vector2.zero;
    public static readonly Vector3 Vecter3Zero = Vector3.zero;

    /// <summary>
    /// These scene names are static fields, not const or readonly, so any code can reassign them at
    /// runtime.
    /// </summary>
    public static string SCENE_TEMP = "Temp";
    public static string SCENE_PRELOADING = "Preloading";
    public static string SCENE_LOGIN = "Login";
    public static string SCENE_TUTORIAL = "Tutorial";
    public static string SCENE_HOME = "Home";
    public static string SCENE_HOME_WITHOUT_LOBBY = "HomeWithoutLobby";
    public static string SCENE_FINDMATCH = "FindMatch";
    public static string SCENE_LOADING_GAME = "LoadingGame";
    public static string SCENE_LOADING_GAME_TUTORIAL = "LoadingGameTutorial";
    public static string SCENE_BATTLE_END = "BattleEnd";
    public static string SCENE_BATTLE_END_REWARD = "BattleEndReward";
    public static string SCENE_LOBBY = "LobbyGameScene";
    
}
