/*
 * Drives a character's fall-off visuals. On falling, it plays a sound if the character is the
 * camera target and, after effectDelay seconds, triggers the disappear animation. On respawn it
 * triggers the recall animation and cancels any pending disappear. The skin's animator arrives
 * through a callback, and a short timer after respawn blocks new fall-off handling.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using System.Threading;
using UnityEngine;

public class CharacterDeathEffect : MonoBehaviour
{
    [SerializeField] private EntityView entityView;
    [SerializeField] private float effectDelay;
    [SerializeField] private SoundWithSourceGameEventSO soundGameEventSO;
    [SerializeField] private SoundConfigWithSource fallOffSoundconfig;
    [SerializeField] private IngameSkinControl ingameSkinControl;
    [SerializeField] private float delayEffect;
    private Animator characterAnimator;
    private CancellationTokenSource cancelEffectTokenSource;
    private float _respawnTime;

    private void Awake()
    {
        ingameSkinControl.onDoneInstatiateAnimator.AddListener(SetUpNewSkin);
    }

    private void Start()
    {
        QuantumEvent.SubscribeManual<EventPlayerFallOffPlayArea>(this, HandlePlayerDeath);
        QuantumEvent.SubscribeManual<EventPlayerRespawn>(this, HandlePlayerRespawn);
    }

    private void Update()
    {
        // Counts down the post-respawn window. While it is positive, fall-off events are dropped;
        // 0.75 s is about 45 frames at 60 fps.
        if (_respawnTime > 0)
        {
            _respawnTime -= Time.deltaTime;
        }
    }

    public void SetUpNewSkin(GameObject skin, Animator skinAnimator)
    {
        characterAnimator = skinAnimator;
    }

    private async void HandlePlayerRespawn(EventPlayerRespawn callback)
    {
        if (callback.playerEntity != entityView.EntityRef)
            return;
        // Opens the window before any await, so a fall-off event that arrives right after respawn
        // is already ignored.
        _respawnTime = 0.75f;
        fallOffSoundconfig.Source.enabled = false;
        await UniTask.Delay(delayEffect.ToMiliSeconds());
        if (characterAnimator)
        {
            characterAnimator.SetTrigger(AnimConstants.I_RECALL);
        }
        if (cancelEffectTokenSource != null)
        {
            // Cancelling makes the pending delay in HandlePlayerDeath throw, so the disappear
            // trigger is skipped; this runs only after this handler's own delay.
            cancelEffectTokenSource.Cancel();
            cancelEffectTokenSource = null;
        }
    }

    private async void HandlePlayerDeath(EventPlayerFallOffPlayArea eventData)
    {
        if (_respawnTime > 0)
        {
            return;
        }
        if (eventData.playerEntity != entityView.EntityRef)
            return;
        // A non-null source marks a disappear that is already pending, so repeated fall-off events
        // for it do nothing.
        if (cancelEffectTokenSource != null)
        {
            return;
        }
        var localPlayer = CameraTargetLocator.GetCurrentTargetForCamera();
        if (localPlayer != null && localPlayer.EntityView.EntityRef == eventData.playerEntity)
        {
            fallOffSoundconfig.Source.enabled = true;
            soundGameEventSO.Raise(fallOffSoundconfig);
        }
        cancelEffectTokenSource = new CancellationTokenSource();
        try
        {
            await UniTask.Delay((int)(effectDelay * 1000), cancellationToken: cancelEffectTokenSource.Token);
            if (cancelEffectTokenSource != null && characterAnimator)
            {
                characterAnimator.SetTrigger(AnimConstants.I_DISAPPEAR);
            }
            cancelEffectTokenSource = null;
        }
        catch (System.OperationCanceledException er)
        {
        }
    }
}
