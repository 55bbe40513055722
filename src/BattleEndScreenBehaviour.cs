/*
 * Decides what follows a finished round and drives the scene change. Start writes the end-of-game
 * flag and winners to the room when this client is master, then sorts the room's players into last
 * round's players and the eliminated. If the game is over, it shows the victory phase and loads
 * the reward scene. Otherwise it advances the round counter, plays the battle-end animation and
 * leaves the network room; once the room is left, it loads the next loading scene additively. Both
 * paths wait on hasDonePlayAnimation before releasing in-game resources.
 */
using System.Collections.Generic;
using BrunoMikoski.AnimationSequencer;
using Cinemachine;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using Room = Photon.Realtime.Room;

public class BattleEndScreenBehaviour : MonoBehaviour
{
    [SerializeField] private RoundOverData roundOverData;
    [SerializeField] private MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField] private BattleEndAnimation battleEndAnimation;
    [SerializeField] private PlayerDataAsset mainPlayerDataAsset;
    [SerializeField] private IngameResourceManager ingameResourceManager;
    [SerializeField] private CinemachineVirtualCamera batteEndCamera;
    [SerializeField] private ProgressBarUpdate progressBarUpdate;
    [SerializeField] private GameObject Phase1;
    [SerializeField] private GameObject Phase2;
    [SerializeField] private float timeBettweenTwoPhase;
    [SerializeField] private WinnerChickenDinnerAnimation winnerAnimation;
    [SerializeField] private AnimationSequencerController logoAnimation;
    [SerializeField] private GameEventVoidSO onBattleEndComplete;
    [SerializeField] private BattleEndDataSO _battleEndDataSO;

    /// <summary>
    /// Set by the animation's done callback or by HandleGameOver; ReadyToExitBattleEndScene waits
    /// on it.
    /// </summary>
    private bool hasDonePlayAnimation;
    private List<RoomPlayerData> listPlayerPrevRound = new List<RoomPlayerData>();
    private List<RoomPlayerData> listPlayerEliminated = new List<RoomPlayerData>();

    async void Start()
    {
        UpdateRoomProperties();
        // Fills listPlayerPrevRound and listPlayerEliminated, which PlayAnimation reads below.
        UpdatePlayerInRoomType();

        if (IsGameOver())
        {
            HandleGameOver();
            return;
        }

        progressBarUpdate.SetProgressBar(matchFoundDataAsset.CurrentRound);
        Debug.Log(matchFoundDataAsset.CurrentRound);
        // The progress bar shows the round just played; the counter then moves on to the next one.
        matchFoundDataAsset.CurrentRound++;
        hasDonePlayAnimation = false;

        battleEndAnimation.PlayAnimation(listPlayerPrevRound, listPlayerEliminated,
            mainPlayerDataAsset.UserId, () => { hasDonePlayAnimation = true; });

        // Leaving starts while the animation plays; the loading scene waits only for the leave,
        // but resources are released only after the animation is done too.
        CheckLeaveCurrentRoom();
        if (MonoSingleton<PhotonManager>.IsAlive)
        {
            // Polls every frame until the client is offline, back on the master server, or
            // disconnected.
            await UniTask.WaitUntil(IsLeaveRoomSuccess);
        }

        LoadSceneLoadingGame();

        await ReadyToExitBattleEndScene();
        ingameResourceManager.ReleaseIngameResource();
        onBattleEndComplete?.Raise();
    }

    /// <summary>
    /// Players marked Player before this call form the previous round; those among them missing
    /// from listWinPlayer are eliminated. For example, with four players and winners A and B, the
    /// other two go into listPlayerEliminated.
    /// </summary>
    private void UpdatePlayerInRoomType()
    {
        var listWinPlayer = roundOverData.listWinPlayer;
        var listPlayerInParty = matchFoundDataAsset.PeopleInRoom;
        listPlayerInParty.ForEach(playerData =>
        {
            if (playerData.playerInRoomType == PlayerInRoomType.Player)
            {
                listPlayerPrevRound.Add(playerData);
            }

            if (!listWinPlayer.Exists(x => x.Equals(playerData.playerData.userId)))
            {
                if (playerData.playerInRoomType == PlayerInRoomType.Player)
                {
                    listPlayerEliminated.Add(playerData);
                }

                // When the admin cached-full-game flag is set, this return ends only the current
                // player's lambda, so non-winners keep their type; otherwise they become
                // spectators.
                if (MonoSingleton<NewAdminManager>.IsAlive &&
                    MonoSingleton<NewAdminManager>.Instance.CachedFullGameForCurrentmatch)
                {
                    return;
                }

                playerData.playerInRoomType = PlayerInRoomType.Spectator;
            }
        });
        CommonLog.Log("Handle battle end listWinPlayer \n" + JsonConvert.SerializeObject(listWinPlayer));
        CommonLog.Log("Handle battle end listPlayerInParty \n" + JsonConvert.SerializeObject(listPlayerInParty));
    }

    private void UpdateRoomProperties()
    {
        if (!MonoSingleton<PhotonManager>.IsAlive)
        {
            return;
        }

        // Only the master client writes the end-of-game flag and the winner ids to the room's
        // custom properties.
        if (!MonoSingleton<PhotonManager>.Instance.LocalPlayer.IsMasterClient) return;
        var currentRoom = MonoSingleton<PhotonManager>.Instance.CurrentRoom;
        var customProperties = new ExitGames.Client.Photon.Hashtable();
        customProperties.Add("isEndGame", true);
        customProperties.Add("listWinUserId", roundOverData.listWinPlayer.ToArray());
        currentRoom.SetCustomProperties(customProperties);
    }

    private void CheckLeaveCurrentRoom()
    {
        // Quantum runners are shut down even when no PhotonManager exists.
        QuantumRunner.ShutdownAll(false);
        if (!MonoSingleton<PhotonManager>.IsAlive)
        {
            return;
        }
        if (MonoSingleton<PhotonManager>.IsAlive && MonoSingleton<PhotonManager>.Instance.IsInRoom)
        {
            MonoSingleton<PhotonManager>.Instance.LeaveRoom(false, false);
        }
    }

    private UniTask ReadyToExitBattleEndScene()
    {
        return UniTask.WaitUntil(() => hasDonePlayAnimation);
    }

    private bool IsLeaveRoomSuccess()
    {
        if (MonoSingleton<PhotonManager>.Instance.IsOfflineMode)
        {
            return true;
        }
        else
        {
            return MonoSingleton<PhotonManager>.Instance.State == ClientState.ConnectedToMasterServer ||
                   MonoSingleton<PhotonManager>.Instance.State == ClientState.Disconnected;
        }
    }

    void LoadSceneLoadingGame()
    {
        CommonLog.Log("Out room success, start loading scene random game");
        AddressablesManager.LoadSceneAsync(Constant.SCENE_LOADING_GAME, LoadSceneMode.Additive, true);
    }


    /// <summary>
    /// With the admin flag set, only the last round ends the game; otherwise the game also ends
    /// when one or no player won. For example, two winners before the last round means another
    /// round.
    /// </summary>
    private bool IsGameOver()
    {
        if (MonoSingleton<NewAdminManager>.IsAlive &&
            MonoSingleton<NewAdminManager>.Instance.CachedFullGameForCurrentmatch)
        {
            return matchFoundDataAsset.IsLastRound;
        }

        return roundOverData.listWinPlayer.Count <= 1 || matchFoundDataAsset.IsLastRound;
    }

    /// <summary>
    /// Starts the battle-end data load first, then plays the logo and, when there are winners, the
    /// victory phase.
    /// </summary>
    private async void HandleGameOver()
    {
        CommonLog.Log("HandleGameOver");
        _battleEndDataSO.CheckAndLoadDataServer(false);
        if (logoAnimation)
        {
            logoAnimation.Play();
        }
        // With no winners, no victory animation plays, and the flag is set directly so the scene
        // change does not wait.
        if(roundOverData.listWinPlayer.Count > 0)
        {
            Phase2.SetActive(true);
            Phase1.SetActive(false);
            
            winnerAnimation.PlayAnimationVictoryPlayer(() =>
            {
                hasDonePlayAnimation = true;
                GoToBattleEndRewardScene();
            });
        }
        else
        {
            hasDonePlayAnimation = true;
            GoToBattleEndRewardScene();
        }
    }

    /// <summary>
    /// After the room is left and the animation flag is set, the reward scene loads in single mode,
    /// replacing the scenes already loaded.
    /// </summary>
    async void GoToBattleEndRewardScene()
    {
        CheckLeaveCurrentRoom();
        await ReadyToExitBattleEndScene();
        CommonLog.Log("HandleGameOver start load scene");
        ingameResourceManager.ReleaseIngameResource();
        AddressablesManager.LoadSceneAsync(Constant.SCENE_BATTLE_END_REWARD, LoadSceneMode.Single, true).Forget();
    }
}
