using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends a round on the map: once the simulation has settled the round (Ending), records who
/// qualified in RoundOverData, each round player's result and rank in the battle-end data, and
/// raises the battle-end event; once the round is over (EVENT_GAMEOVER), leaves the map for the
/// BattleEnd scene.
/// </summary>
public class RoundOverHandler : MonoBehaviour
{
    [SerializeField] private RoundOverData roundOverData;
    [SerializeField] private MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] private BattleEndDataSO battleEndDataSO;
    [SerializeField] private GameEventVoidSO battleEndEventSO;

    private async void Start()
    {
        await UniTask.WaitUntil(() => GameStateObserver.IsAlive);
        GameStateObserver.Instance.OnChangeStateCallback += HandleGameChangeState;
    }

    private void OnDestroy()
    {
        if (GameStateObserver.IsAlive)
        {
            GameStateObserver.Instance.OnChangeStateCallback -= HandleGameChangeState;
        }
    }

    private void HandleGameChangeState(GameState gameState)
    {
        if (gameState == GameState.Ending)
        {
            RecordRound();
        }
        else if (gameState == GameState.EVENT_GAMEOVER)
        {
            AddressablesManager.LoadSceneAsync(Constant.SCENE_BATTLE_END, LoadSceneMode.Single);
        }
    }

    /// <summary>
    /// The winners are the user ids of the frame's win list. A round player who lost is ranked by
    /// this round; when the match ends here (one winner or fewer, or the last round), the winners
    /// win it.
    /// </summary>
    private unsafe void RecordRound()
    {
        var frame = QuantumGameUpdater.verifyFrame;
        roundOverData.listWinPlayer.Clear();
        if (frame.Global->refListWinPlayer.TryGetListNotEmpty(frame, out var winners))
        {
            foreach (var entity in winners)
            {
                if (frame.TryGet<RuntimePlayerDataComp>(entity, out var playerData))
                {
                    roundOverData.listWinPlayer.Add(playerData.UserId);
                }
            }
        }

        var round = matchFoundDataAsset.CurrentRound;
        var isMatchOver = roundOverData.listWinPlayer.Count <= 1 || matchFoundDataAsset.IsLastRound;
        foreach (var player in matchFoundDataAsset.PeopleInRoom)
        {
            if (player.playerInRoomType != PlayerInRoomType.Player) continue;
            var isWin = roundOverData.listWinPlayer.Contains(player.UserId);
            battleEndDataSO.UpdateRoundResult(player.UserId, round, isWin);
            if (!isWin)
            {
                battleEndDataSO.UpdateBattleRankForUser(player.UserId, round);
            }
            else if (isMatchOver)
            {
                battleEndDataSO.UpdatePlayerWinBattleRoyal(player.UserId);
            }
        }

        battleEndEventSO.Raise();
    }
}
