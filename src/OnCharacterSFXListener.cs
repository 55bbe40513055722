/*
 * Plays movement and respawn sounds only for the player the camera follows. While enabled it
 * subscribes to jump, slide, slide-landing and respawn simulation events. Each handler raises its
 * matching sound config through the event asset when CheckCurrentPlayer accepts the event's
 * entity. OnDisable removes all four subscriptions, so a disabled view gets no callbacks.
 */
using Photon.Deterministic;
using Quantum;
using UnityEngine;

public class OnCharacterSFXListener : MonoBehaviour
{
    [SerializeField] private EntityView mineEntityView;
    [SerializeField] protected SoundGameEventSO eventSO;
    [SerializeField] private SoundItemConfig jumpSoundConfig;
    [SerializeField] private SoundItemConfig slideSoundConfig;
    [SerializeField] private SoundItemConfig slideLandingSoundConfig;
    [SerializeField] private SoundItemConfig respawnSoundConfig;

    protected virtual void OnEnable()
    {
        // Subscribing with this as the listener lets OnDisable remove each handler by event type.
        QuantumEvent.Subscribe<EventSFXOnPlayerJump>(this, SFXOnPlayerJump);
        QuantumEvent.Subscribe<EventSFXOnPlayerSlide>(this, SFXOnPlayerSlide);
        QuantumEvent.Subscribe<EventSFXOnPlayerSlideLanding>(this, SFXOnPlayerSlideLanding);
        QuantumEvent.Subscribe<EventPlayerRespawn>(this, HandleEventPlayerRespawn);
    }

    private void HandleEventPlayerRespawn(EventPlayerRespawn callback)
    {
        if (CheckCurrentPlayer(callback.playerEntity))
        {
            eventSO?.Raise(respawnSoundConfig);
        }
    }

    private void SFXOnPlayerSlideLanding(EventSFXOnPlayerSlideLanding callback)
    {
        if (CheckCurrentPlayer(callback.playerEntity))
        {
            eventSO?.Raise(slideLandingSoundConfig);
        }
    }

    protected virtual void OnDisable()
    {
        QuantumEvent.UnsubscribeListener<EventSFXOnPlayerJump>(this);
        QuantumEvent.UnsubscribeListener<EventSFXOnPlayerSlide>(this);
        QuantumEvent.UnsubscribeListener<EventSFXOnPlayerSlideLanding>(this);
        QuantumEvent.UnsubscribeListener<EventPlayerRespawn>(this);
    }

    private void SFXOnPlayerJump(EventSFXOnPlayerJump e)
    {
        if (CheckCurrentPlayer(e.playerEntity))
        {
            eventSO?.Raise(jumpSoundConfig);
        }
    }

    private void SFXOnPlayerSlide(EventSFXOnPlayerSlide e)
    {
        if (CheckCurrentPlayer(e.playerEntity))
        {
            eventSO?.Raise(slideSoundConfig);
        }
    }

    /// <summary>
    /// Returns true only when a camera target exists, this view's entity is that target, and the
    /// event concerns that same entity. With no target, every event is ignored. It is virtual so
    /// subclasses can change who counts as current.
    /// </summary>
    protected virtual bool CheckCurrentPlayer(EntityRef playerEntity)
    {
        var currentPlayer = CameraTargetLocator.GetCurrentTargetForCamera();
        if (!currentPlayer)
        {
            return false;
        }
        if (mineEntityView.EntityRef == currentPlayer.EntityView.EntityRef &&
            playerEntity == mineEntityView.EntityRef)
        {
            return true;
        }
        return false;
    }
}
