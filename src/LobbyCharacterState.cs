/*
 * Keeps character state as bit flags and raises OnChangeStateEvent after each set or clear.
 * Setting ON_GROUND also clears JUMP. The event therefore fires twice: first from that clear, then
 * from the set.
 */
using FishNet.Object;
using UnityEngine;

[System.Serializable]
public enum CharacterStateFlag : ushort
{
    IDLE = 0, 
    JUMP = 1 << 0,
    ON_GROUND = 1 << 1

}

public class LobbyCharacterState : NetworkBehaviour
{
    [SerializeField]
    private CharacterStateFlag currentState = CharacterStateFlag.IDLE;
    public CharacterStateDataEvent OnChangeStateEvent;
    public void SetState(CharacterStateFlag state)
    {
        currentState = currentState.SetState(state);
        if (state == CharacterStateFlag.ON_GROUND)
        {
            ClearState(CharacterStateFlag.JUMP);
        }
        // CurrentState and NextState both hold the value after the change.
        OnChangeStateEvent?.Invoke(new CharacterStateTransaction()
        {
            CurrentState = currentState,
            NextState = currentState
        });
    }
    public bool HasState(CharacterStateFlag state)
    {
        return currentState.HasState(state);
    }
    public void ClearState(CharacterStateFlag state)
    {
        currentState = currentState.ClearState(state);
        OnChangeStateEvent?.Invoke(new CharacterStateTransaction()
        {
            CurrentState = currentState,
            NextState = currentState
        });
    }
}
public static class CharacterStateFlagExt
{
    public static CharacterStateFlag SetState(this CharacterStateFlag currentState, CharacterStateFlag state)
    {
        return currentState | state;
    }
    public static bool HasState(this CharacterStateFlag currentState, CharacterStateFlag state)
    {
        // All requested bits must be present. Asking for IDLE, which is 0, is therefore always
        // true.
        return (currentState & state) == state;
    }
    public static CharacterStateFlag ClearState(this CharacterStateFlag currentState, CharacterStateFlag state)
    {
        // For example, clearing JUMP from JUMP|ON_GROUND (3) leaves ON_GROUND (2). Clearing a flag
        // that is not set changes nothing.
        return (CharacterStateFlag)((ushort)currentState & ~(ushort)state);
    }
}
