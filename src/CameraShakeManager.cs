/*
 * Turns camera shake requests raised on two event assets into Cinemachine impulses. The handlers
 * are hooked in Awake and removed in OnDestroy. A plain request fires the shared internal source.
 * A request that carries its own source fires that source and uses only the force from its nested
 * config.
 */
using DG.Tweening;
using Cinemachine;
using UnityEngine;
using Cysharp.Threading.Tasks;

public class CameraShakeManager : MonoBehaviour
{
    [SerializeField] private ImpulseEventSO impulseEventSO;
    [SerializeField] private ImpulseWithSourceEventSO impulseWithSourceEventSO;
    [SerializeField] private CinemachineImpulseSource internalImpulseSource;

    /// <summary>
    /// Registers both impulse events: the plain one shakes through the internal source.
    /// </summary>
    private void Awake()
    {
        impulseEventSO.RegisterEvent(HandleImpulseEvent);
        impulseWithSourceEventSO.RegisterEvent(HandleImpulseWithSourceEvent);
    }

    private void OnDestroy()
    {
        impulseEventSO.UnRegisterEvent(HandleImpulseEvent);
        impulseWithSourceEventSO.UnRegisterEvent(HandleImpulseWithSourceEvent);
    }

    private void HandleImpulseEvent(CameraImpulseConfig impulseConfig)
    {
        // The signal is written onto the shared source before every impulse, so it stays set until
        // the next plain request replaces it.
        internalImpulseSource.m_ImpulseDefinition.m_RawSignal = impulseConfig.signalAsset;
        internalImpulseSource.GenerateImpulse(impulseConfig.force);
    }

    private void HandleImpulseWithSourceEvent(ImpulseWithSourceConfig impulseConfig)
    {
        // The nested config's signal asset is not applied here; the given source shakes with
        // whatever definition it already has.
        impulseConfig.source.GenerateImpulse(impulseConfig.impulseConfig.force);
    }
}
