/*
 * Each time the object is enabled, it waits delay seconds and then raises the configured impulse
 * together with its source.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class ImpulseCameraOnEnable : MonoBehaviour
{
    [SerializeField]
    private ImpulseWithSourceEventSO eventSO;
    [SerializeField]
    private float delay;
    [SerializeField]
    ImpulseWithSourceConfig config;

    private async void OnEnable()
    {
        await UniTask.Delay((int)(delay * 1000));
        eventSO.Raise(config);

    }
}
