/*
 * Plays the character's on-ground particles while its state has the ON_GROUND flag, and stops them
 * when the flag is lost. On enable it waits a frame. It then falls back to the parent
 * LobbyCharacterState and child particle systems when they are not assigned, and subscribes to
 * state changes. On disable it unsubscribes.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using Quarito;

public class LobbyFxCharacterOnGround : MonoBehaviour
{
    [SerializeField] private LobbyCharacterState _lobbyState;
    [SerializeField] private ParticleSystem[] _arrParticle;

    private bool isPlayingFX = false;
    private async void OnEnable()
    {
        await UniTask.NextFrame();
        try
        {
            if (!_lobbyState)
            {
                _lobbyState = this.GetComponentInParent<LobbyCharacterState>();
            }

            if (_lobbyState)
            {
                _lobbyState.OnChangeStateEvent.AddListener(OnChangeCharacterState);
            }

            if (_arrParticle.IsNullOrEmpty())
            {
                _arrParticle = this.GetComponentsInChildren<ParticleSystem>();
            }
        }
        catch { }
    }

    private void OnChangeCharacterState(CharacterStateTransaction stateTran)
    {
        var isPlayingFX = stateTran.NextState.HasState(CharacterStateFlag.ON_GROUND);
        // Only changes act, so repeated states with the same on-ground value don't restart
        // particles; the initial false means the first ON_GROUND state plays them.
        if (this.isPlayingFX != isPlayingFX)
        {
            this.isPlayingFX = isPlayingFX;
            if (this.isPlayingFX)
            {
                PlayFx();
            }
            else
            {
                StopFx();
            }
        }
    }

    private void PlayFx()
    {
        _arrParticle.ForEach((element) =>
        {
            element.Play();
        });
    }

    private void StopFx()
    {
        _arrParticle.ForEach((element) =>
        {
            element.Stop();
        });
    }

    void OnDisable()
    {
        if (_lobbyState != null)
        {
            _lobbyState.OnChangeStateEvent.RemoveListener(OnChangeCharacterState);
        }
    }
}
