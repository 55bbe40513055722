/*
 * When enabled, waits one frame, then raises its sound config through the event asset. Non-looping
 * sounds are skipped when too far from the camera target, or from the camera if there is no
 * target. Disabling stops the source.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class IngameAudioResquest : MonoBehaviour
{
    public SoundWithSourceGameEventSO eventSO;
    public SoundConfigWithSource config;
    [SerializeField] private Transform cacheTransform;
    private Transform cameraTransform;

    /// <summary>
    /// Squared distance: 100 culls at 10 units, and a sound exactly 10 units away gives 100 and is
    /// skipped because the check uses &gt;=.
    /// </summary>
    [SerializeField] private float distanceCullingSQ = 100f;

    private void Awake()
    {
        cameraTransform = Camera.main.transform;
    }

    private async void OnEnable()
    {
        await UniTask.DelayFrame(1, PlayerLoopTiming.Update);
        if (!config.Source.loop)
        {
            if (!cameraTransform) return;
            Vector3 posToCheck = cameraTransform.position;
            PlayerEntityView currentTargetForCamera = CameraTargetLocator.GetCurrentTargetForCamera();
            if (currentTargetForCamera != null)
            {
                posToCheck = currentTargetForCamera.transform.position;
            }

            if ((posToCheck - transform.position).sqrMagnitude >= distanceCullingSQ)
            {
                return;
            }
        }

        eventSO?.Raise(config);
    }

    private void OnDisable()
    {
        if (config.Source && config.Source.isPlaying)
        {
            config.Source.Stop();
        }
    }

    private void OnValidate()
    {
        cacheTransform = transform;
        // Links config.Source to the AudioSource on this GameObject in the editor. The loop check
        // and OnDisable read it.
        config.Source = GetComponent<AudioSource>();
    }
}
