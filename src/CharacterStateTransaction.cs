/// <summary>
/// A lobby character's state change: the state it had and the state it has now.
/// </summary>
[System.Serializable]
public struct CharacterStateTransaction
{
    public CharacterStateFlag CurrentState;
    public CharacterStateFlag NextState;
}
