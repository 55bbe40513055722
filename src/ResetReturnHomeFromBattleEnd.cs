/*
 * Clears the shared return-home-from-battle-end flag when this object is destroyed.
 */
using UnityEngine;

public class ResetReturnHomeFromBattleEnd: MonoBehaviour
{
	[SerializeField] private BoolComp _returnHomeFromBattleEndSO;

	private void OnDestroy()
	{
		_returnHomeFromBattleEndSO.SetValue(false);
	}
}
