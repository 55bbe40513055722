/*
 * Switches the player's glow cosmetic on and off to follow the match. The glow is disabled if the
 * cosmetic finishes loading before the game starts. It is enabled delayGlow seconds after the
 * state becomes Ingame or GameFinishing, disabled when this player falls off or the local player
 * loses, and enabled again on respawn.
 */
using Cysharp.Threading.Tasks;
using Quantum;
using UnityEngine;
using Quarito;

[RequireComponent(typeof(GlowCosmeticProvider))]
public class IngameGlowCosmeticControl : MonoBehaviour
{
    [SerializeField] private GlowCosmeticProvider cosmeticProvider;
    [SerializeField] private PlayerEntityView playerEntityView;
    [SerializeField] private float delayGlow;

    private void Awake()
    {
        QuantumEvent.SubscribeManual<EventOnLocalPlayerLose>(this, HandleEventLocalPlayerLose);
        QuantumEvent.SubscribeManual<EventPlayerRespawn>(this, HandleEventPlayerRespawn);
        QuantumEvent.SubscribeManual<EventPlayerFallOffPlayArea>(this, HandleEventPlayerFallOffPlayArea);
        cosmeticProvider.OnDoneLoadCosmetic += OnDoneLoadCosmetic;
    }

    private void Start()
    {
        // The state callback is attached only if the observer exists at Start; otherwise this
        // component never receives state changes.
        if (MonoSingleton<GameStateObserver>.IsAlive)
        {
            MonoSingleton<GameStateObserver>.Instance.OnChangeStateCallback += HandleGameChangeState;
        }
    }

    private void OnDestroy()
    {
        if (cosmeticProvider)
        {
            cosmeticProvider.OnDoneLoadCosmetic -= OnDoneLoadCosmetic;
        }
        if (MonoSingleton<GameStateObserver>.IsAlive)
        {
            MonoSingleton<GameStateObserver>.Instance.OnChangeStateCallback -= HandleGameChangeState;
        }
    }

    private void OnDoneLoadCosmetic()
    {
        if (!MonoSingleton<GameStateObserver>.IsAlive) return;
        if (!GameStateObserver.IsGameStarted())
        {
            DisableEffect();
        }
    }

    private async void HandleGameChangeState(GameState gameState)
    {
        // Other states leave the glow as it is. The delay has no cancellation token, and
        // ActiveEffect checks the provider before use in case it was destroyed meanwhile.
        if (gameState == GameState.Ingame || gameState == GameState.GameFinishing)
        {
            await UniTask.Delay(delayGlow.FromSecondToMiliSecond());
            ActiveEffect();
        }
    }

    private void HandleEventPlayerFallOffPlayArea(EventPlayerFallOffPlayArea callback)
    {
        if (callback.playerEntity != playerEntityView.EntityView.EntityRef) return;
        DisableEffect();
    }

    private void HandleEventPlayerRespawn(EventPlayerRespawn callback)
    {
        if (callback.playerEntity != playerEntityView.EntityView.EntityRef) return;
        ActiveEffect();
    }

    private void HandleEventLocalPlayerLose(EventOnLocalPlayerLose callback)
    {
        // There is no entity check here, so every instance turns its glow off on this event.
        DisableEffect();
    }

    private void ActiveEffect()
    {
        if (cosmeticProvider)
        {
            cosmeticProvider.EnableGlowCosmetic();
        }
    }
    private void DisableEffect()
    {
        if (cosmeticProvider)
        {
            cosmeticProvider.DisableGlowEffect();
        }
    }
}
