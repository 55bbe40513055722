/*
 * Asset that holds map and game-mode settings, looked up by map id and by mode. A map id first
 * resolves to a MapConfig, whose gameMode then selects a GameModeConfig. The structs also fetch
 * localized mode names and goals asynchronously.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Localization;

[CreateAssetMenu(fileName = "GameConfigs",menuName = "Configs/GameConfigs")]
public class GameConfigs : ScriptableObject
{
    [SerializeField] private CustomListToDictionary<GameMode,GameModeConfig> modeConfigs;
    [SerializeField] private CustomListToDictionary<int,MapConfig> allMapCustomDic = new CustomListToDictionary<int, MapConfig>();
    public MapConfig[] AllMapConfig => allMapCustomDic.GetAllItems();
    public bool TryGetMapConfigAssetRef(int mapId, out AssetReference mapAssetRef)
    {
        if (allMapCustomDic.TryGetValue(mapId, out MapConfig mapConfig))
        {
            mapAssetRef = mapConfig.mapAssetRef;
            return true;
        }

        // On a miss the out reference is default, so callers must check the returned false.
        mapAssetRef = default;
        return false;
    }
    
    public bool TryGetMapConfigByMapId(int mapId, out MapConfig mapConfig)
    {
        if (allMapCustomDic.TryGetValue(mapId, out mapConfig))
        {
            return true;
        }
        return false;
    }

    public bool TryGetGameModeConfigByMapId(int mapId, out GameModeConfig gameModeConfig)
    {
        // Returns true whenever the map id exists, even if its mode has no entry; in that case
        // gameModeConfig is the default struct.
        if (allMapCustomDic.TryGetValue(mapId, out var mapConfig))
        {
            gameModeConfig = GetGameModeCofigByMode(mapConfig.gameMode);
            return true;
        }

        gameModeConfig = default;
        return false;
    }

    public GameModeConfig GetGameModeCofigByMode(GameMode mapMode)
    {
        if (modeConfigs.TryGetValue(mapMode, out var gameConfig))
        {
            return gameConfig;
        }
        // A missing mode yields the default struct: its reference fields are null and modeColor is
        // (0,0,0,0).
        return default;
    }

    [System.Serializable]
    public struct GameModeConfig
    {
        public GameMode gameMode;
        public LocalizedString goalKey;
        public LocalizedString modeNameKey;
        public Color modeColor;
        public AssetReferenceSprite iconMapKey;
        /// <summary>
        /// Both await the localized string lookup, so the text is resolved at call time, not when
        /// the asset loads.
        /// </summary>
        public async UniTask<string> GetModeGoal() => await goalKey.GetLocalizedStringAsync();
        public async UniTask<string> GetModeName() => await modeNameKey.GetLocalizedStringAsync();
    }
    [System.Serializable]
    public struct MapConfig
    {
        public int mapId;
        public AssetReference mapAssetRef;
        public string mapAssetName;
        public LocalizedString mapName;
        public GameMode gameMode;
        public AssetReferenceSprite bgMapKey;
    }
}
