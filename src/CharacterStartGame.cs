/*
 * Runs a character's pre-match entrance, but only once the game state is known and only if the
 * match has not started; later spawns skip it all. It hides the skin, hides the back bling as soon
 * as that loads, and waits for the start timer event. After timeDelayFly seconds it plays the
 * fly-down from a random start point and shows the back bling again.
 */
using System;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Quantum;
using UnityEngine;

public class CharacterStartGame : MonoBehaviour
{
    [SerializeField] CharacterStartGameAnimation _characterStartGameAnimation;
    [SerializeField] float timeDelayFly;
    [SerializeField] private BackBlingCosmeticProvider _backBlingCosmeticProvider;
    [SerializeField] private GlowCosmeticProvider _glowCosmeticProvider;

    async void Awake()
    {
        await UniTask.WaitUntil(() => GameStateObserver.IsAvailable);

        if (GameStateObserver.IsGameStarted())
            return;

        _characterStartGameAnimation?.SetUpForPlayStartEffect();
        _backBlingCosmeticProvider.OnDoneLoadCosmetic += HandleBackblingLoadDone;
        QuantumEvent.Subscribe<EventBeginTimerStartGame>(this, HandleEventTimerStartGame);
    }

    private void OnDestroy() {
        _backBlingCosmeticProvider.OnDoneLoadCosmetic -= HandleBackblingLoadDone;
    }

    private void HandleBackblingLoadDone()
    {
        _backBlingCosmeticProvider.DisableBackbling();
    }

    private void HandleEventTimerStartGame(EventBeginTimerStartGame eventGameStartGame)
    {
        PlayFlyDownAnimation();
    }

    async void PlayFlyDownAnimation()
    {
        await UniTask.Delay((int)(timeDelayFly * 1000));
        if (QuantumGameUpdater.predictedFrame != null && QuantumGameUpdater.predictedFrame.TryGetSingleton<GameStateComp>(out var gameStateComp))
        {
            // The random value, from 0 to 1 inclusive, is how many seconds into the fly-down state
            // playback begins.
            _characterStartGameAnimation?.PlayFlyDownAnimation(UnityEngine.Random.Range(0, 1f));
        }

        _backBlingCosmeticProvider.EnableBackBling();
    }

    void OnValidate()
    {
        if (!_characterStartGameAnimation)
            _characterStartGameAnimation = GetComponent<CharacterStartGameAnimation>();
    }
}
