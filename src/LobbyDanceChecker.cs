/*
 * Gates the lobby dance button. A click plays the dance and counts it as a lobby interaction only
 * when the equipped dance id has a cosmetic config; otherwise a three-second toast tells the
 * player which level unlocks dances.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityScreenNavigator.Runtime.Core.Screen;
using UnityScreenNavigator.Runtime.Interactivity;

public class LobbyDanceChecker : MonoBehaviour
{
    private const string DO_NOT_HAVE_DANCE_WARNING_STR = "Evolve Thenion to level {0} to use dance";
    
    [SerializeField] private Button _btnAction;
    [SerializeField] private GameEventVoidSO _danceEventSO;
    [SerializeField] private PlayerDataAsset _playerDataAsset;
    [SerializeField] private CosmeticConfigAsset _cosmeticConfigAsset;
    [SerializeField] private LobbyDataAsset _lobbyDataAsset;
    
    private CosmeticConfigAsset.CosmeticTypeLevelConfig _danceLvlConfig;
    
    private void Awake()
    {
        _btnAction.onClick.AddListener(CheckBeforePlayDance);
    }
    
    private void CheckBeforePlayDance()
    {
        var currDanceId = _playerDataAsset.DanceCosmeticIdUsing;
        if (_cosmeticConfigAsset.TryGetCosmeticConfig(currDanceId, out _))
        {
            _danceEventSO?.Raise();
            _lobbyDataAsset.OnInteractAction(LobbyDataModel.InteractType.dance);
        }
        else
        {
            // The level config is fetched once and reused after its cosmeticType reads as
            // DanceCosmetic.
            if (_danceLvlConfig.cosmeticType != CosmeticAddInType.DanceCosmetic)
            {
                _danceLvlConfig = _cosmeticConfigAsset.GetCosmeticTypeLevelConfig(CosmeticAddInType.DanceCosmetic);
            }

            // The level shown is heroLevelRequired plus one, so 4 displays as level 5.
            Toast.Show(ScreenContainer.Find("Main_Container").Current, string.Format(DO_NOT_HAVE_DANCE_WARNING_STR, _danceLvlConfig.heroLevelRequired + 1), 3.0f);
        }
    }
}
