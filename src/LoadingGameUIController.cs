using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;

/// <summary>
/// The loading screen of a round: shows the round's map, its game mode in the mode's colour and the
/// mode's goal, from the game configs.
/// </summary>
public class LoadingGameUIController : MonoBehaviour
{
    [SerializeField] private GameConfigs gameConfigs;
    [SerializeField] private TextMeshProUGUI txtMapName;
    [SerializeField] private TextMeshProUGUI txtModeName;
    [SerializeField] private TextMeshProUGUI txtModeGoal;

    /// <summary>
    /// A map with no config leaves the screen as it is; a mode with no config shows the map alone.
    /// </summary>
    public async void SetupUI(int gameId)
    {
        if (!gameConfigs.TryGetMapConfigByMapId(gameId, out var mapConfig))
        {
            CommonLog.LogError("LoadingGameUIController no map config for " + gameId);
            return;
        }

        txtMapName.text = await mapConfig.mapName.GetLocalizedStringAsync();
        var modeConfig = gameConfigs.GetGameModeCofigByMode(mapConfig.gameMode);
        if (modeConfig.modeNameKey == null)
        {
            return;
        }

        txtModeName.color = modeConfig.modeColor;
        txtModeName.text = await modeConfig.GetModeName();
        txtModeGoal.text = await modeConfig.GetModeGoal();
    }
}
