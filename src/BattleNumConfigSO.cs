/*
 * Holds one integer setting, totalRound, as a ScriptableObject asset.
 */
using UnityEngine;

public class BattleNumConfigSO : ScriptableObject
{
    public int totalRound;
}
