/*
 * Shows the name of the player the camera follows, along with a spectator label and a
 * tap-to-follow hint, as two canvas groups whose alpha is toggled. Awake hides both groups,
 * subscribes to game-start, win and lose events, and then waits for GameStateObserver. If the game
 * has already started by then, ResyncData rebuilds the UI state from the verified frame. Both
 * paths set isStartUpdate, which gates Update. From then on, Update polls the camera target and
 * calls UpdateName only when the target changes. The object deactivates itself when the game
 * completes.
 */
using TMPro;
using UnityEngine;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using JetBrains.Annotations;
using UnityEngine.UI;
using Quantum;
using Debug = UnityEngine.Debug;

public class DisplayPlayerName : MonoBehaviour
{
    [SerializeField] private MatchFoundDataAsset    matchFoundDataAsset;
    [SerializeField] private PlayerDataAsset        mainPlayerDataAsset;
    [SerializeField] private TextMeshProUGUI        playerName;
    [SerializeField] private CanvasGroup            spectator;
    [SerializeField] private CanvasGroup            tapTofollowNextPlayer;

    private PlayerEntityView lastTarget;
    private bool isStartUpdate;

    async void Awake()
    {
        lastTarget = null;
        spectator.alpha = 0;
        tapTofollowNextPlayer.alpha = 0;
        isStartUpdate = false;
        QuantumEvent.Subscribe<EventGameStartPlaying>(listener: this, handler: HandleGameStartPlaying);
        QuantumEvent.Subscribe<EventOnLocalPlayerLose>(listener: this, handler: HandleEventPlayerLose);
        QuantumEvent.Subscribe<EventOnLocalPlayerWin>(listener: this, handler: HandleEventPlayerWin);
        
        // The state callback can only be attached once the singleton exists. Readiness is awaited
        // separately, and only that second wait is cancelled on destroy.
        await UniTask.WaitUntil(() => MonoSingleton<GameStateObserver>.IsAlive);
        GameStateObserver.Instance.OnChangeStateCallback += HandleGameChangeState;

        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, PlayerLoopTiming.Update, this.GetCancellationTokenOnDestroy());

        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
    }

    /// <summary>
    /// Rebuilds the visibility flags from the verified frame for a client that arrives mid-game.
    /// The same room lookup as HandleGameStartPlaying decides the spectator label. The local user
    /// then gets the tap hint if they appear in an eliminated-user list or the global win list.
    /// </summary>
    private unsafe void ResyncData()
    {
        // A completed game gets no resync, so Update stays disabled.
        if (GameStateObserver.CurrentState == GameState.Complete)
        {
            return;
        }

        var frame = QuantumGameUpdater.verifyFrame;
        var playerInRoomData = matchFoundDataAsset.PeopleInRoom.Find(x => x.playerData.userId == mainPlayerDataAsset.UserId);
        // If the local user is not in the room data, isStartUpdate stays false and no name is ever
        // shown.
        if (playerInRoomData == null)
        {
            return;
        }
        if (playerInRoomData.playerInRoomType == PlayerInRoomType.Player)
        {
            spectator.alpha = 0f;
        }
        else
        {
            // Non-player room entries are spectators, so they see both the label and the tap hint
            // at once.
            spectator.alpha = 1f;
            tapTofollowNextPlayer.alpha = 1;
        }

        var playerFilter = frame.Filter<ListPlayerEliminatedTrackComp>();

        while (playerFilter.NextUnsafe(out var entityRef, out var playerUnSafe))
        {
            if (playerUnSafe->refListEliminatedUserId.TryGetListNotEmpty(frame, out var listEliminatedUserId))
            {
                if (listEliminatedUserId.Contain(mainPlayerDataAsset.UserId))
                {
                    tapTofollowNextPlayer.alpha = 1;
                }
            }
        }

        var player = PlayerEntityView.LocalPlayerEntityView;
        // The win list holds entity refs, not user ids, so the check goes through the local
        // player's entity view.
        if (player != null && frame.Global->refListWinPlayer.TryGetListNotEmpty(frame, out var winList))
        {
            if (winList.Contain(player.EntityView.EntityRef))
            {
                tapTofollowNextPlayer.alpha = 1;
            }
        }
        isStartUpdate = true;
    }

    private void OnDestroy()
    {
        if (MonoSingleton<GameStateObserver>.IsAlive)
        {
            GameStateObserver.Instance.OnChangeStateCallback -= HandleGameChangeState;
        }
    }

    private void HandleGameChangeState(GameState newGameState)
    {
        if (newGameState == GameState.Complete)
        {
            // Deactivating the object also stops Update polling.
            gameObject.SetActive(false);
        }
    }

    void HandleGameStartPlaying(EventGameStartPlaying callback)
    {
        var playerInRoomData = matchFoundDataAsset.PeopleInRoom.Find(x => x.playerData.userId == mainPlayerDataAsset.UserId);
        if (playerInRoomData == null)
        {
            return;
        }
        if (playerInRoomData.playerInRoomType == PlayerInRoomType.Player)
        {
            spectator.alpha = 0f;
        }
        else
        {
            spectator.alpha = 1f;
            tapTofollowNextPlayer.alpha = 1;
        }

        isStartUpdate = true;
    }

    void HandleEventPlayerWin(EventOnLocalPlayerWin callback)
    {
        // Once the local player has won or lost, they can move on to watching others, so the hint
        // is shown.
        tapTofollowNextPlayer.alpha = 1;
    }

    void HandleEventPlayerLose(EventOnLocalPlayerLose eventData)
    {
        tapTofollowNextPlayer.alpha = 1;
    }

    private void Update()
    {
        if (!isStartUpdate)
        {
            return;
        }
        var currentTarget = CameraTargetLocator.GetCurrentTargetForCamera();
        // Comparing against lastTarget means the async lookup runs once per target switch, not
        // once per frame.
        if (currentTarget != null && currentTarget != lastTarget)
        {
            lastTarget = currentTarget;
            UpdateName(currentTarget);
        }
    }

    /// <summary>
    /// Fetches the room record for the followed entity. The spectator label is hidden when that
    /// entity belongs to the local user and shown otherwise. A missing record yields an empty name
    /// and a visible label.
    /// </summary>
    private async void UpdateName(PlayerEntityView currentTarget)
    {
        var roomPlayerData = await IngameUtils.GetRoomPlayerDataForEntity(matchFoundDataAsset, currentTarget.EntityView);
        var currentPlayerName = roomPlayerData != null ? roomPlayerData.UserName : string.Empty;

        if (roomPlayerData != null && roomPlayerData.playerData.userId == mainPlayerDataAsset.UserId)
        {
            spectator.alpha = 0f;
        }
        else
        {
            spectator.alpha = 1f;
        }

        // The text is written only on change, which avoids needless text mesh rebuilds.
        if (playerName.text != currentPlayerName)
        {
            playerName.text = currentPlayerName;
        }
    }
}
