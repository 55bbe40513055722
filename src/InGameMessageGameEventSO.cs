/*
 * Game event asset carrying an IngameMessageConfig, created from the Configs menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "InGameMessageGameEventSO", menuName = "Configs/InGameMessageGameEventSO")]
public class InGameMessageGameEventSO : GameEventSO<IngameMessageConfig>
{

}
