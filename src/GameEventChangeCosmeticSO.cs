/*
 * Non-generic GameEventSO subclass for ChangeCosmeticArgs, creatable from Unity's asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "EquipCosmeticEventSO", menuName = "Configs/EquipCosmeticEventSO")]

public class GameEventChangeCosmeticSO : GameEventSO<ChangeCosmeticArgs>
{
}
