/*
 * Shows the obstacle race qualified count as current over target. Win events raise the current
 * count only while the game state is Playing, and target events replace the target. A late joiner
 * reads the target from the first ObstacleRacingGameLogicComp and the current count from the
 * global win-player list. Every change rewrites the whole text from both fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Quantum;
using Cysharp.Threading.Tasks;

public class OR_UICountNumberQualified : MonoBehaviour
{
    [SerializeField] private Text txtNumberQualified;
    private const string TEXT_NUMBER_QUALIFIED_FORMAT = "{0} / {1}";

    int totalPlayerNeedToQualified = 0; //  expect
    int totalPlayerQualified = 0; //  current

    private async void Awake()
    {
        QuantumEvent.Subscribe<EventOnPlayerWin>(listener: this, HandlePlayerWin);
        QuantumEvent.Subscribe<EventUpdateTargetQualified>(listener: this, HandleUpdateTargetQualified);

        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
    }

    private unsafe void ResyncData()
    {
        var f = QuantumGameUpdater.verifyFrame;

        // get current player qualified
        var logicIterator = f.Filter<ObstacleRacingGameLogicComp>();
        // The target comes from the logic component and the qualified count from the win list; both
        // are read, so a late joiner sees the real count next to the target.
        if (logicIterator.NextUnsafe(out var logicEntity, out var logiComp))
        {
            totalPlayerNeedToQualified = logiComp->totalWinPlayerToGameOver;
        }
        // When this lookup fails, the qualified count keeps its prior value, which is zero on a
        // fresh panel.
        if (f.Global->refListWinPlayer.TryGetListNotEmpty(f, out var listComp))
        {
            totalPlayerQualified = listComp.Count;
        }


        txtNumberQualified.text = string.Format(TEXT_NUMBER_QUALIFIED_FORMAT, totalPlayerQualified, totalPlayerNeedToQualified);
    }

    private void HandleUpdateTargetQualified(EventUpdateTargetQualified callback)
    {
        totalPlayerNeedToQualified = callback.targetQualified;
        txtNumberQualified.text = string.Format(TEXT_NUMBER_QUALIFIED_FORMAT, totalPlayerQualified, totalPlayerNeedToQualified);
    }

    private void HandlePlayerWin(EventOnPlayerWin callback)
    {
        // Wins reported outside the Playing state are not counted, so only in-play qualifications
        // raise the number.
        if (GameStateObserver.CurrentState == GameState.Playing)
        {
            CommonLog.Log("OR_UICountNumberQualified HandlePlayerWin playerEntity = " + callback.playerEntity.Index.ToString());
            totalPlayerQualified++;
            txtNumberQualified.text = string.Format(TEXT_NUMBER_QUALIFIED_FORMAT, totalPlayerQualified, totalPlayerNeedToQualified);
        }
    }
}
