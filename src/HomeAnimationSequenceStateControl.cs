/*
 * Keeps the lobby's combined state as flags and plays the transition animation from the current
 * animation node whenever a change alters that state. Each configured group of flags works as one
 * exclusive slot: changing a flag replaces the others in its group and leaves every other flag as
 * it was. UI input is blocked while a transition plays.
 */
using BrunoMikoski.AnimationSequencer;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public enum LobbyState
{
    NONE = 0,
    AT_HOME = 1 << 0,
    FINDING_MATCH = 1 << 1,
    MATCH_FOUND = 1 << 2,
    SCENE_VIEW = 1 << 3,
    IN_PARTY = 1 << 4,
    NOT_IN_PARTY = 1 << 5,
    // The home view's two modes under the names the jump button uses.
    UI_VIEW = AT_HOME,
    WALK_VIEW = SCENE_VIEW,
}

public class HomeAnimationSequenceStateControl : MonoBehaviour
{
    [SerializeField] private UnityEvent setupDefaultCallback;

    [Header("Block UI Canvas")]
    [Space(16)]
    [SerializeField] CanvasGroup canvasGroupBlockUI;

    [Header("Lobby State")]
    [Space(16)]
    [SerializeField] private LobbyState curUserLobbyState;
    /// <summary>
    /// Each entry is a set of flags of which only one should be on at a time; a flag that is in no
    /// group is never changed by ChangeState.
    /// </summary>
    [SerializeField] private LobbyState[] lobbyStateGroups;

    [Space(8)]
    [SerializeField] private HomeAnimationState curAnimState;
    private AnimationSequencerController curSwitchAnim;
    
    private bool isPlaying;

    private void Awake()
    {
        setupDefaultCallback?.Invoke();
    }

    /// <summary>
    /// A call that arrives while a transition is still playing is dropped, so the state it reflects
    /// is animated only on a later call.
    /// </summary>
    public async void PlayAnimWithCurState()
    {
        if (isPlaying)
        {
            return;
        }

        // The node picks the first transition whose flag is set; a null result keeps the current
        // node.
        var nextState = curAnimState.GetNextState(curUserLobbyState, ref curSwitchAnim);
        if (nextState)
        {
            curAnimState = nextState;
        }
        
        ActivateBlockCanvas();
        isPlaying = true;
        curSwitchAnim?.Play();
        if (curSwitchAnim != null)
        {
            await curSwitchAnim.PlayingSequence.AsyncWaitForCompletion();
        }
        
        DeactivateBlockCanvas();
        isPlaying = false;
    }

    public void ChangeState(LobbyState stateChange)
    {
        var preState = curUserLobbyState;
        for (int i = 0; i < lobbyStateGroups.Length; i++)
        {
            // Example with a group AT_HOME | FINDING_MATCH | MATCH_FOUND and a current state of
            // AT_HOME | NOT_IN_PARTY: ChangeState(FINDING_MATCH) keeps NOT_IN_PARTY from outside
            // the group and sets FINDING_MATCH, giving FINDING_MATCH | NOT_IN_PARTY.
            if (((lobbyStateGroups[i] & stateChange) != LobbyState.NONE))
            {
                var unknownState = lobbyStateGroups[i] & stateChange;
                var otherState = ~lobbyStateGroups[i] & curUserLobbyState;
                curUserLobbyState = otherState | unknownState;
            }
        }

        // Only a real change plays an animation, so setting the current state again does nothing.
        if (preState != curUserLobbyState)
        {
            PlayAnimWithCurState();
        }
    }

    private void ActivateBlockCanvas()
    {
        CommonLog.Log("ActivateBlockCanvas");
        canvasGroupBlockUI.blocksRaycasts = true;
    }

    private void DeactivateBlockCanvas()
    {
        CommonLog.Log("DeactivateBlockCanvas");
        canvasGroupBlockUI.blocksRaycasts = false;
    }
}
