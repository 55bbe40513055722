/*
 * An event asset type whose payload is an impulse config paired with its own source.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ImpulseWithSourceEventSO", menuName = "Configs/ImpulseWithSourceEventSO")]
public class ImpulseWithSourceEventSO : GameEventSO<ImpulseWithSourceConfig>
{
}
