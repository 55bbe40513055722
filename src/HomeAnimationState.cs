/*
 * One node of the lobby animation graph. It lists the nodes it can move to, each guarded by a
 * LobbyState flag and carrying the animation to play on the way.
 */
using BrunoMikoski.AnimationSequencer;
using UnityEngine;

public class HomeAnimationState : MonoBehaviour
{
    [SerializeField] private HomeStateConditionChange[] stateCanSwitchTo;

    /// <summary>
    /// Entries are checked in order and the first match wins, so their order in the inspector sets
    /// priority. switchAnim is written only on a match; otherwise the caller's value stays as it
    /// was.
    /// </summary>
    public HomeAnimationState GetNextState(LobbyState curUserLobbyState, ref AnimationSequencerController switchAnim)
    {
        if (stateCanSwitchTo == null || stateCanSwitchTo.Length == 0)
        {
            return null;
        }

        for (int i = 0; i < stateCanSwitchTo.Length; i++)
        {
            if (stateCanSwitchTo[i].IsCanSwitchToThisState(curUserLobbyState))
            {
                CommonLog.Log($"GetNextState: {stateCanSwitchTo[i].SwitchAnim}");
                switchAnim = stateCanSwitchTo[i].SwitchAnim;
                return stateCanSwitchTo[i].StateToSwitch;
            }
        }

        return null;
    }

    [System.Serializable]
    private struct HomeStateConditionChange
    {
        [SerializeField] private LobbyState stateToSwicth;
        [SerializeField] private AnimationSequencerController switchAnim;
        [SerializeField] private HomeAnimationState stateToSwitch;

        public HomeAnimationState StateToSwitch => stateToSwitch;
        public AnimationSequencerController SwitchAnim => switchAnim;
        
        public bool IsCanSwitchToThisState(LobbyState curUserLobbyState)
        {
            // HasFlag is true when every bit of stateToSwicth is set, so an entry left at NONE
            // matches any state.
            return curUserLobbyState.HasFlag(stateToSwicth);
        }
    }
}
