/*
 * Game event asset carrying a float, created from the Configs menu; its behaviour comes from
 * GameEventSO.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "GameEventFloatSO", menuName = "Configs/GameEventFloatSO")]
public class GameEventFloatSO : GameEventSO<float>
{

}
