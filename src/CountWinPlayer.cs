/*
 * Shows a "Win: current/goal" counter. Every player-win event adds one to the count. The goal is
 * read once from the verified frame after the session is ready, and it reads -1 until then. For
 * example, two wins with a goal of 5 show "Win: 2/5".
 */
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Threading.Tasks;
using Quantum;

public class CountWinPlayer : MonoBehaviour
{
    [SerializeField]
    private Text txtCountWinPlayer;
    private int currentTotalWinPlayer = 0;
    private const string TEXT_COUNT_WIN_PLAYER_FORMAT = "Win: {0}/{1}";
    private int totalPlayerWinToGameOver = -1;

    async void Start()
    {
        // Wins that arrive before the goal is loaded are still counted; they are just shown
        // against -1.
        QuantumEvent.Subscribe<EventOnPlayerWin>(listener: this, handler: (EventOnPlayerWin eventData) =>
        {
            UpdateTextCount(currentTotalWinPlayer + 1);
        });

        // The goal is read from the verified frame, so this waits until a runner with a session
        // exists and has one.
        await UniTask.WaitUntil(() =>
        {
            return QuantumRunner.Default != null && QuantumRunner.Default.Session != null && QuantumRunner.Default.Session.FrameVerified != null;
        });

        var filters = QuantumRunner.Default.Game.Frames.Verified.Filter<ObstacleRacingGameLogicComp>();

        // Each ObstacleRacingGameLogicComp found overwrites the goal, so the last one read wins.
        while (filters.Next(out var entityRef, out var logicComp))
        {
            totalPlayerWinToGameOver = logicComp.currentTotalWinPlayerToGameOver;
            UpdateTextCount(currentTotalWinPlayer);
        }
    }

    void UpdateTextCount(int currentWinPlayer)
    {
        // The shown value is also stored, so the next win event adds to it.
        currentTotalWinPlayer = currentWinPlayer;
        txtCountWinPlayer.text = string.Format(TEXT_COUNT_WIN_PLAYER_FORMAT, currentWinPlayer, totalPlayerWinToGameOver);
    }
}
