/*
 * Synchronizes a lobby character's fly-down arrival and fly-up departure across the network using
 * ticks. The server sends its spawn tick, and later the owner's match-found tick, through buffered
 * observer RPCs, so clients connecting later still receive them. The owner excludes itself from
 * those RPCs and records its own ticks. Animations start with the time elapsed since the stored
 * tick. Fly-down waits until the fly-craft cosmetic has loaded.
 */
using System;
using Cysharp.Threading.Tasks;
using FishNet;
using FishNet.Connection;
using FishNet.Managing.Logging;
using FishNet.Object;
using FishNet.Serializing;
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(CharacterMovement))]
public class LobbyCharacterJoinLeaveBehaviour : NetworkBehaviour
{
    [SerializeField] private float _delayTimeAbleToMove = 3.5f;
    public Action OnPlayerJoinLobby;
    public Action OnPlayerLeaveLobby;
    [SerializeField] private UnityEvent OnJoin;
    [SerializeField] private UnityEvent OnDoneDelayJoin;
    [SerializeField] private LobbyCharacterAnimation lobbyCharacterAnimation;
    [SerializeField] private FlyCraftCosmeticProvider _flyCraftCosmeticProvider;

    /// <summary>
    /// Ticks from which elapsed animation time is measured with TimePassed.
    /// </summary>
    private uint _joinTick;
    private uint _leaveTick;
    /// <summary>
    /// Set true when the cosmetic provider finishes loading and false when it starts loading;
    /// ReadyToFly waits on it.
    /// </summary>
    private bool _isAbleToPlayCosmeticFly = false;


    [SerializeField] private GameEventVoidSO _mathFoundTest;
    /// <summary>
    /// OnPlayerJoinLobby is cleared once the movement delay ends: the join is over, while leave
    /// listeners stay for a later match found.
    /// </summary>
    async void Awake()
    {
        OnJoin?.Invoke();
        await UniTask.Delay((int)(_delayTimeAbleToMove * 1000));
        OnDoneDelayJoin?.Invoke();
        OnPlayerJoinLobby = null;
    }

    [Client(Logging = LoggingType.Off)]
    void Start()
    {
        _flyCraftCosmeticProvider.OnStartLoadCosmetic += () =>
        {
            _isAbleToPlayCosmeticFly = false;
        };
        _flyCraftCosmeticProvider.OnDoneLoadCosmetic += () =>
        {
            _isAbleToPlayCosmeticFly = true;
        };
    }

    public override void OnStartServer()
    {
        base.OnStartServer();
        // Owner is excluded, so only other observers receive this tick.
        OnJoinLobby(InstanceFinder.TimeManager.Tick);
    }

    public override void OnStartClient()
    {
        base.OnStartClient();

        if (!base.IsOwner)
        {
            return;
        }
        _joinTick = base.TimeManager.Tick;
        OnPlayerJoinLobby?.Invoke();
        ReadyToFly();
    }

    [ServerRpc(RequireOwnership = true)]
    private void OnMatchFound()
    {
        OnClientMatchFound(base.TimeManager.Tick);
    }

    [Client(RequireOwnership = true)]
    public void OnMatchFoundEventHandle()
    {
        // The server forwards its own tick to the other observers, while the owner starts
        // immediately from its local tick.
        OnMatchFound();

        if (base.IsOwner)
        {
            _leaveTick = base.TimeManager.Tick;
            PlayFlyUpAnimation();
        }
    }

    [ObserversRpc(IncludeOwner = false, BufferLast = true)]
    private void OnJoinLobby(uint tick)
    {
        _joinTick = tick;
        ReadyToFly();
    }

    [ObserversRpc(IncludeOwner = false, BufferLast = true)]
    private void OnClientMatchFound(uint tick)
    {
        _leaveTick = tick;
        PlayFlyUpAnimation();
        OnPlayerLeaveLobby?.Invoke();
    }

    private async void ReadyToFly()
    {
        // Polls each frame; if the cosmetic never finishes loading, fly-down never plays.
        await UniTask.WaitUntil(() => _isAbleToPlayCosmeticFly);
        PlayFlyDownAnimation();
    }

    [Client(Logging = LoggingType.Off)]
    private void PlayFlyDownAnimation()
    {
        var time = (float)InstanceFinder.TimeManager.TimePassed(_joinTick, false);

        // An arrival older than the movement delay is already over: a join tick 5 s old with the
        // default 3.5 s skips fly-down.
        if (time > _delayTimeAbleToMove)
        {
            return;
        }

        lobbyCharacterAnimation.PlayFlyDownAnimation(time);
    }

    [Client(Logging = LoggingType.Off)]
    private void PlayFlyUpAnimation()
    {
        var time = (float)InstanceFinder.TimeManager.TimePassed(_leaveTick, false);
        lobbyCharacterAnimation.PlayFlyUpAnimation(time, base.Owner.IsLocalClient);
    }
}
