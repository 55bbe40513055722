/*
 * Decides which player view the camera follows and tells listeners when that choice changes. Until
 * the local user may switch, each view update pins the target to the local player. Switching is
 * allowed for spectators, after a local win or loss, or when a mid-game resync finds the local
 * user eliminated or winning. Then each left click moves to the next watchable network player and
 * wraps back to the local player. When the target stays unwatchable long enough,
 * GetCurrentTargetForCamera falls back to the first active network view.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Quantum;
using System;
using System.Collections.Generic;
using UnityEngine;
using Input = UnityEngine.Input;

public class CameraTargetLocator : QuantumCallbacks
{
    /// <summary>
    /// Raised only by ChangeCameraTarget, and only when the new target is a different reference
    /// from the old one.
    /// </summary>
    public static Action<PlayerEntityView> OnChangeTargetCallback;
    /// <summary>
    /// Static so that the static accessors used by other camera scripts read the same target that
    /// OnUpdateView sets.
    /// </summary>
    static PlayerEntityView currentTarget;
    /// <summary>
    /// Reset to timeCanSwitchCamera on each update where the target is watchable, and reduced by
    /// frame time otherwise. At or below zero, the fallback target is allowed. It starts at zero,
    /// so the fallback can happen before the first watchable update.
    /// </summary>
    static float curCountDownAutoSwitchCamera;
    [SerializeField]
    MatchFoundDataAsset matchFoundDataAsset;
    [SerializeField]
    public PlayerDataAsset mainPlayerDataAsset;
    [SerializeField]
    float timeCanSwitchCamera;
    /// <summary>
    /// Cursor into NetworkPlayerEntityViews. A value of -1 means the local player is the current
    /// step in the cycle, so the next click starts at index 0.
    /// </summary>
    int playerIndex;
    bool canSwitchCamera = false;
    private async void Awake()
    {
        QuantumEvent.Subscribe<EventOnLocalPlayerLose>(this, HandleLocalPlayerLose);
        QuantumEvent.Subscribe<EventOnLocalPlayerWin>(this, HandleLocalPlayerWin);
        // The wait ends early if this object is destroyed. The event subscriptions come first, so
        // a win or loss raised during the wait is still caught.
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable, cancellationToken: this.GetCancellationTokenOnDestroy());
        if (GameStateObserver.IsGameStarted())
        {
            // Covers joining a game already in progress, where the win or lose event has already
            // fired.
            ResyncData();
        }
    }

    /// <summary>
    /// Grants switching if the local user id appears in any entity's eliminated list. Failing that,
    /// it grants switching if the local player's entity is in the global winner list. It does
    /// nothing in the Maintain state.
    /// </summary>
    private unsafe void ResyncData()
    {
        if (GameStateObserver.CurrentState == GameState.Maintain)
            return;

        Frame f = QuantumGameUpdater.verifyFrame;
        var listPlayerEliminatedTrackCompFilter = f.Filter<ListPlayerEliminatedTrackComp>();
        while (listPlayerEliminatedTrackCompFilter.NextUnsafe(out var playerEntity, out var listPlayerEliminatedTrackComp))
        {
            if (listPlayerEliminatedTrackComp->refListEliminatedUserId.TryGetListNotEmpty(f, out var refListEliminatedUserId)
            && refListEliminatedUserId.Contain((QString64)mainPlayerDataAsset.UserId))
            {
                canSwitchCamera = true;
                // One match is enough, so the search of the remaining entities and the winner
                // check are skipped.
                return;
            }
        }

        PlayerEntityView playerEntityView = PlayerEntityView.LocalPlayerEntityView;
        // Both conditions must hold: a local view must exist and the winner list must be non-empty
        // before its contents are checked.
        if(playerEntityView != null && f.Global->refListWinPlayer.TryGetListNotEmpty(f, out var listWinEntity))
        if (listWinEntity.Contain(playerEntityView.EntityView.EntityRef))
        {
            canSwitchCamera = true;
            return;
        }

    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Reset on each enable so that the first click after re-enabling starts from index 0.
        playerIndex = -1;
        canSwitchCamera = false;
        // A spectator entry for the local user enables switching at once; a player stays locked to
        // its own character. The return only leaves the lambda, so ForEach still visits every entry.
        matchFoundDataAsset.PeopleInRoom.ForEach(playerData =>
        {
            if (playerData.playerInRoomType != PlayerInRoomType.Player && playerData.playerData.userId == mainPlayerDataAsset.UserId)
            {
                canSwitchCamera = true;
                return;
            }
            
        });
    }

    void HandleLocalPlayerWin(EventOnLocalPlayerWin callback)
    {
        canSwitchCamera = true;
    }
    void HandleLocalPlayerLose(EventOnLocalPlayerLose callback)
    {
        canSwitchCamera = true;
    }

    public override void OnUpdateView(QuantumGame game)
    {
        base.OnUpdateView(game);
        
        if(!canSwitchCamera)
        {
            // Without switching rights this runs on every update, which overrides any fallback
            // that GetCurrentTargetForCamera chose.
            currentTarget = PlayerEntityView.LocalPlayerEntityView;
        }
        Frame f = QuantumGameUpdater.verifyFrame;
        // Clicking is honoured when switching is allowed or when the current target cannot be
        // watched.
        if (!CheckPlayerWatchable(f, currentTarget) || canSwitchCamera)
        {
            List<PlayerEntityView> allPlayerEntityView = PlayerEntityView.NetworkPlayerEntityViews;
            if (PlayerEntityView.NetworkPlayerEntityViews.Count <= 0)
                return;
            if (Input.GetMouseButtonDown(0))
            {

                // Makes at most Count attempts. Example with 3 views and playerIndex 1: the first
                // pass tries index 2. If index 2 fails, the next pass reaches 3 and offers the
                // local player. If the local player is not watchable, the index wraps to 0 and
                // index 0 is tried in the same pass.
                for (int i = 0; i < PlayerEntityView.NetworkPlayerEntityViews.Count; i++)
                {
                    playerIndex++;
                    if (playerIndex >= PlayerEntityView.NetworkPlayerEntityViews.Count)
                    {
                        if (CheckPlayerWatchable(f, PlayerEntityView.LocalPlayerEntityView))
                        {
                            ChangeCameraTarget(PlayerEntityView.LocalPlayerEntityView);
                            playerIndex = -1;
                            break;
                        }
                        else
                        {
                            // After wrapping, index 0 is checked in this same pass, so no slot is
                            // lost.
                            playerIndex = 0;
                        }
                    }
                    if (CheckPlayerWatchable(f, allPlayerEntityView[playerIndex]))
                    {
                        ChangeCameraTarget(allPlayerEntityView[playerIndex]);
                        break;
                    }
                }

            }
        }
        // This runs whether or not a click happened, so the countdown keeps going even for a
        // pinned local target.
        if (!CheckPlayerWatchable(f, currentTarget))
        {
            curCountDownAutoSwitchCamera -= Time.deltaTime;
        }
        else
        {
            curCountDownAutoSwitchCamera = timeCanSwitchCamera;
        }
    }

    /// <summary>
    /// Returns false when no game is running, when the view is missing, destroyed or inactive, or
    /// when its entity has a CharacterEffectGreenRedComp marked isOnTheGround. An entity without
    /// that component counts as watchable.
    /// </summary>
    static unsafe bool CheckPlayerWatchable(Frame f, PlayerEntityView target)
    {
        if (QuantumRunner.Default == null || QuantumRunner.Default.Game == null)
            return false;
        // These checks use Unity's overloaded bool conversion, so a destroyed view counts as
        // missing.
        if (!target || !target.gameObject || !target.gameObject.activeSelf)
            return false;

        if (f.Unsafe.TryGetPointer<CharacterEffectGreenRedComp>(target.GetComponent<EntityView>().EntityRef, out var characterEffectGreenRedComp))
        {
            if (characterEffectGreenRedComp->isOnTheGround)
                return false;
        }
        return true;
    }

    public static PlayerEntityView GetCurrentTargetForCamera()
    {
        // The switch happens only when the target is unwatchable and its countdown has run out, so
        // brief lapses do not move the camera.
        if (!CheckPlayerWatchable(QuantumGameUpdater.verifyFrame, currentTarget) && curCountDownAutoSwitchCamera <= 0)
        {
            ChangeCameraTarget(GetWatchableTargetForCamera());
        }
        return currentTarget;
    }

    static void ChangeCameraTarget(PlayerEntityView playerEntityView)
    {
        PlayerEntityView oldTarget = currentTarget;
        currentTarget = playerEntityView;
        if (oldTarget != currentTarget)
        {
            OnChangeTargetCallback?.Invoke(currentTarget);
        }
    }

    /// <summary>
    /// Scans the network views from index 0 and returns the first one that is non-null and active.
    /// If none qualifies, it returns the last entry examined. For an empty list it returns null.
    /// </summary>
    public static PlayerEntityView GetWatchableTargetForCamera()
    {
        PlayerEntityView resultPlayerEntityView = null;

        int count = -1;
        List<PlayerEntityView> allPlayerEntityView = PlayerEntityView.NetworkPlayerEntityViews;

        for (int i = 0; i < PlayerEntityView.NetworkPlayerEntityViews.Count; i++)
        {
            count++;
            if (count == PlayerEntityView.NetworkPlayerEntityViews.Count)
            {
                count = 0;
            }
            resultPlayerEntityView = allPlayerEntityView[count];
            // The null test comes first, so a null slot is skipped instead of dereferenced.
            if (resultPlayerEntityView != null && resultPlayerEntityView.gameObject.activeSelf)
            {
                break;
            }
        }
        return resultPlayerEntityView;
    }


}
