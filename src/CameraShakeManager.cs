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
    /// Only the with-source event is registered here; HandleImpulseEvent has no subscription in
    /// this class.
    /// </summary>
    private void Awake()
    {
        impulseWithSourceEventSO.RegisterEvent(HandleImpulseWithSourceEvent);
    }

    private void OnDestroy()
    {
        impulseWithSourceEventSO.UnRegisterEvent(HandleImpulseWithSourceEvent);
    }

    /// <summary>
    /// Swaps the shared source's signal before firing, so the last config raised decides the shape.
    /// </summary>
    private void HandleImpulseEvent(CameraImpulseConfig impulseConfig)
    {
        internalImpulseSource.m_ImpulseDefinition.m_RawSignal = impulseConfig.signalAsset;
        internalImpulseSource.GenerateImpulse(impulseConfig.force);
    }

    private void HandleImpulseWithSourceEvent(ImpulseWithSourceConfig impulseConfig)
    {
        impulseConfig.source.GenerateImpulse(impulseConfig.impulseConfig.force);
    }
}
