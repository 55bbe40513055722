/*
 * Keeps its object active only for the local user when they play as a Player in the room, and
 * hides it once that user is eliminated. Awake subscribes to the local-lose event before Start
 * deactivates the object. Start then waits for the game-state observer and, if a match is already
 * running, rescans the simulation for the user's elimination.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class DisableWhenDeath : MonoBehaviour
{
    [SerializeField] private MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] public PlayerDataAsset mainPlayerDataAsset;
    private void Awake()
    {
        QuantumEvent.SubscribeManual<EventOnLocalPlayerLose>(this,HandleOnLocalPlayerLose);
    }

    private async void Start()
    {
        gameObject.SetActive(false);
        // Duplicate matching entries just set the object active again; with no match the object
        // stays inactive.
        matchFoundDataAsset.PeopleInRoom.ForEach(playerData =>
        {
            if (playerData.playerInRoomType == PlayerInRoomType.Player && playerData.playerData.userId == mainPlayerDataAsset.UserId)
            {
                gameObject.SetActive(true);
            }
        });
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable,cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
    }
    private unsafe void ResyncData()
    {
        if (GameStateObserver.CurrentState == GameState.EndedWithBoundary) return;
        var frame = QuantumGameUpdater.verifyFrame;
        var filterIterator = frame.Filter<ListPlayerEliminatedTrackComp>();
        // Walks every tracking component. Any list that contains the local user id hides the
        // object, and missing or empty lists are skipped.
        while (filterIterator.NextUnsafe(out var entity, out var listPlayerNeedToEliminated))
        {
            if (listPlayerNeedToEliminated->refListEliminatedUserId.TryGetListNotEmpty(frame, out var listPlayerData))
            {
                if (listPlayerData.Contain(mainPlayerDataAsset.UserId))
                {
                    if (gameObject.activeInHierarchy)
                    {
                        gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    
    private void HandleOnLocalPlayerLose(EventOnLocalPlayerLose callback)
    {
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
    }
}
