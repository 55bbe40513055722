using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The outcome of the round just played: the user ids of the players who won it and go on.
/// </summary>
[CreateAssetMenu(fileName = "RoundOverData", menuName = "Data/RoundOverData")]
public class RoundOverData : ScriptableObject
{
    public List<string> listWinPlayer = new List<string>();
}
