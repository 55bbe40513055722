/*
 * Shows a button that lets a spectator, or a player who has lost, leave the match and load the
 * battle end reward scene. Start finds the local user in the room: players start hidden and others
 * start visible. While the game state observer exists, the button is hidden until the scene
 * activation event re-shows it for non-players. It also turns on when the local player loses, and
 * turns off when the game reaches Ending. A click runs the shared cancel command and then tears
 * down the session.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class CancelWatchGameButton : MonoBehaviour
{
    [SerializeField] CanvasGroup canvasGroupButton;
    [SerializeField] PlayerDataAsset mainPlayerDataAsset;
    [SerializeField] MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] IngameResourceManager ingameResourceManager;
    [SerializeField]
    CancelWatchGameAsset cancelWatchGameCommander;

    [SerializeField]
    GameEventVoidSO eventSceneGameActivated;

    [SerializeField]
    BattleEndDataSO _battleEndDataSO;

    bool isPressed;
    bool isCanTurnOn;

    async void Start()
    {
        RoomPlayerData myData = matchFoundDataAsset.PeopleInRoom.Find(x => x.playerData.userId == mainPlayerDataAsset.UserId);
        // If the local user is not in the room list, no handlers are registered and the object
        // keeps its scene state.
        if (myData == null)
            return;

        if (myData.playerInRoomType == PlayerInRoomType.Player)
        {
            isCanTurnOn = false;
            TurnOffButton();
        }
        else
        {
            isCanTurnOn = true;
            TurnOnButton();
        }

        if (GameStateObserver.IsAlive)
        {
            // This also hides a spectator's button until the scene activation event runs
            // CheckTurnOnButton.
            TurnOffButton();
            eventSceneGameActivated.RegisterEvent(CheckTurnOnButton);
            GameStateObserver.Instance.OnChangeStateCallback += HandleGameChangeState;
            // QuantumEvent subscriptions need a running runner. This wait has no cancellation
            // token, unlike the next one.
            await UniTask.WaitUntil(() => QuantumRunner.Default != null);
            QuantumEvent.Subscribe<EventOnLocalPlayerLose>(this, HandleEventPlayerLose);

            await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
            if (GameStateObserver.IsGameStarted())
            {
                ResyncData();
            }
        }
    }

    /// <summary>
    /// Catches up when the local player lost before the lose event was subscribed.
    /// </summary>
    void ResyncData()
    {
        if(IngameUtils.CheckPlayerLose(QuantumGameUpdater.verifyFrame, mainPlayerDataAsset.UserId))
        {
            TurnOnButton();
        }
    }
    void CheckTurnOnButton()
    {
        if (isCanTurnOn)
        {
            TurnOnButton();
        }
    }
    void OnDestroy()
    {
        if(GameStateObserver.IsAlive)
        {
            GameStateObserver.Instance.OnChangeStateCallback -= HandleGameChangeState;
        }
        eventSceneGameActivated.UnRegisterEvent(CheckTurnOnButton);
    }

    private void HandleGameChangeState(Quantum.GameState gameState)
    {
        if (gameState == Quantum.GameState.Ending)
            TurnOffButton();
    }

    void HandleEventPlayerLose(EventOnLocalPlayerLose eventData)
    {
        TurnOnButton();
    }

    public void OnClickCancel()
    {
        CommonLog.Log("On Click Cancel");
        // isPressed is never cleared, so the cancel command runs at most once per button instance.
        if (isPressed)
        {
            CommonLog.Log("On Click Cancel but isPressed");
            return;
        }

        isPressed = true;
        // Passes forceDisconnect as false. The teardown runs after the listeners finish or the
        // timeout passes: it fetches the battle end data, shuts down Quantum, leaves the Photon
        // room, releases in-game resources and loads the reward scene.
        cancelWatchGameCommander.InvokeCancelCommand(() =>
        {
            _battleEndDataSO.CheckAndLoadDataServer();
            QuantumRunner.ShutdownAll(false);
            MonoSingleton<PhotonManager>.Instance.LeaveRoom(false);
            ingameResourceManager.ReleaseIngameResource();
            AddressablesManager.LoadSceneAsync(Constant.SCENE_BATTLE_END_REWARD);
        }, false);
    }

    void TurnOffButton()
    {
        // Toggles the whole GameObject, not just the canvas group.
        gameObject.SetActive(false);
    }

    void TurnOnButton()
    {
        gameObject.SetActive(true);
    }
}
