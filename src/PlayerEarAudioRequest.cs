/*
 * Requests a sound through a game event whenever this object is enabled, but only if it lies
 * within range of the camera's current target. The target's transform is captured once in Awake.
 * In the editor, OnValidate fills the cached transform and the config's AudioSource from this
 * GameObject.
 */
using UnityEngine;

public class PlayerEarAudioRequest : MonoBehaviour
{
    /// <summary>
    /// This is a squared distance, so the default 100 means 10 units.
    /// </summary>
    [SerializeField] float                distanceCullingSQ=100;
    public           SoundWithSourceGameEventSO eventSO;
    public           SoundConfigWithSource        config;
    [SerializeField] Transform            cacheTransform;
    private          Transform            playerTransform;

    void Awake()
    {
        if (!CameraTargetLocator.GetCurrentTargetForCamera())
        {
            // With no target at Awake, playerTransform stays null, and this instance never raises
            // the sound.
            return ;
        }
        this.playerTransform = CameraTargetLocator.GetCurrentTargetForCamera().transform;
    }
    void OnEnable()
    {
        if(!this.playerTransform)return;
        if((this.playerTransform.position - transform.position).sqrMagnitude < this.distanceCullingSQ)
        eventSO?.Raise(config);
    }

    private void OnValidate()
    {
        this.cacheTransform = transform;
        this.config.Source = GetComponent<AudioSource>();
    }
}
