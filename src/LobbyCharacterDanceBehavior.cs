/*
 * Lets the owning player start a dance with E, at most once per interval, and keeps the dance in
 * sync across the network. The owner plays the dance locally and asks the server, which records
 * the position and tells the other clients the start tick. On the server, any move away from that
 * position ends the dance for everyone. Clients also stop dancing when they move or while the
 * dance cosmetic is loading, which the provider's load events signal.
 */
using FishNet.Connection;
using FishNet.Managing.Logging;
using FishNet.Object;
using UnityEngine;
using Cysharp.Threading.Tasks;

public class LobbyCharacterDanceBehavior : NetworkBehaviour
{
    [SerializeField] private LobbyCharacterAnimation _lobbyCharacterAnimation;
    [SerializeField] private Rigidbody _rigidbody;
    [SerializeField] private DanceAnimationCosmeticProvider _danceAnimationCosmeticProvider;
    private float _lastDanceTime;

    [SerializeField] private float _danceInterval = 5f;
    private bool _isDancing;
    private bool _isAbleToDance;
    private float MOVEMENT_SPEED_BREAK_DANCE = 0.1f;
    private Vector3 _dancePos;

    [Client(Logging = LoggingType.Off)]
    private void Start()
    {
        if (!IsClient) return;
        // Dancing is held back while the dance cosmetic loads and allowed again when the load
        // reports done.
        _danceAnimationCosmeticProvider.OnStartLoadCosmetic += () => { _isAbleToDance = false; };
        _danceAnimationCosmeticProvider.OnDoneLoadCosmetic += () => { _isAbleToDance = true; };
    }

    void Update()
    {
        if (IsServer)
        {
            // Vector3.zero means no dance position is set. The server allows movement only up to
            // sqrMagnitude 0.001 (about 0.03 units), which is tighter than the client's 0.02
            // (about 0.14 units).
            if (_isDancing && _dancePos != Vector3.zero &&
                (_dancePos - transform.position).sqrMagnitude > 0.001f)
            {
                _isDancing = false;
                _dancePos = Vector3.zero;
                SendDanceCommandToClients(false, TimeManager.Tick);
            }
        }
        else if (IsClient)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                UnityDanceCommandEventHandle();
            }
            if (_isDancing)
            {
                if ((_dancePos - transform.position).sqrMagnitude > 0.02f
                    || !_isAbleToDance)
                {
                    StopDance();
                }
            }
        }
    }

    [Client(Logging = LoggingType.Off, RequireOwnership = true)]
    public void UnityDanceCommandEventHandle()
    {
        if (!IsOwner) return;
        // _lastDanceTime holds the earliest time the next dance may start; for example, a dance at
        // 10 s with the 5 s interval blocks new dances until 15 s.
        if (_lastDanceTime > Time.time) return;
        _lastDanceTime = Time.time + _danceInterval;
        DanceCommand();
        Dance(TimeManager.Tick);
    }

    [ServerRpc(RequireOwnership = true)]
    private void DanceCommand()

    {
        _lastDanceTime = Time.time + _danceInterval;
        _isDancing = true;
        SendDanceCommandToClients(true, TimeManager.Tick);
        _dancePos = transform.position;
    }

    /// <summary>
    /// Skips the owner, which has already started the dance locally; BufferLast gives clients that
    /// join later the latest start or stop.
    /// </summary>
    [ObserversRpc(IncludeOwner = false, BufferLast = true)]
    private void SendDanceCommandToClients(bool isDance, uint tick)
    {
        if (isDance)
        {
            Dance(tick);
        }
        else
        {
            StopDance();
        }
    }

    private async void Dance(uint tick)
    {
        _isDancing = true;
        _dancePos = transform.position;
        // If StopDance runs while this waits for the cosmetic, the check after the wait keeps the
        // animation from starting.
        await UniTask.WaitUntil(() => _isAbleToDance);
        if (!_isDancing) return;
        // The time elapsed since the start tick lets remote clients enter the clip at the same
        // point as the sender.
        _lobbyCharacterAnimation.PlayDanceAnimaton((float)TimeManager.TimePassed(tick, false));
    }

    private void StopDance()
    {
        _lobbyCharacterAnimation.StopDanceAnimaton();
        _isDancing = false;
    }
}
