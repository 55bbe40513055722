/*
 * Event asset, creatable from the menu, with a bool payload; the generic base does all the work.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GameEventBoolSO", menuName = "Configs/GameEventBoolSO")]
public class GameEventBoolSO : GameEventSO<bool>
{
}
