/*
 * Hides its object once the local player wins. Start subscribes to the win event, then waits for
 * the game-state observer. If the match has already started, ResyncData checks the global winner
 * list in the verified frame, so a late join still hides it.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;

public class DisableWhenQualified : MonoBehaviour
{
    private async void Start()
    {
        QuantumEvent.SubscribeManual<EventOnLocalPlayerWin>(this, HandleEventOnPlayerWin);
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable,cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            ResyncData();
        }
    }
    private unsafe void ResyncData()
    {
        if (GameStateObserver.CurrentState == GameState.EndedWithBoundary) return;
        var frame =  QuantumGameUpdater.verifyFrame;
        var localPlayer = PlayerEntityView.LocalPlayerEntityView;
        QList<EntityRef> listPlayerWinRef = default;
        // Nothing changes when there is no local player view or the winner list is missing or
        // empty.
        if (localPlayer != null && frame.Global->refListWinPlayer.TryGetListNotEmpty(frame, out listPlayerWinRef))
        {
            if (listPlayerWinRef.Contain(localPlayer.EntityView.EntityRef))
            {
                if (gameObject.activeInHierarchy)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }
    private void HandleEventOnPlayerWin(EventOnLocalPlayerWin callback)
    {
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
    }
}
