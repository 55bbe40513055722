/*
 * An event asset type whose payload is a CameraImpulseConfig shake request.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ImpulseEventSO", menuName = "Configs/ImpulseEventSO")]
public class ImpulseEventSO : GameEventSO<CameraImpulseConfig>
{
}
