/*
 * Runs the timed fly-up exit of a lobby character whenever the character animation reports a
 * fly-up. Each call waits out the rest of the fly-up animation, then tweens the character upward.
 * For the local player it also turns the character toward the main camera and slides it sideways.
 * A second later the local player spawns a cloud and raises the done-fly-up event. After a further
 * loop time, remote characters are deactivated.
 */
using System;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using Quarito;

public class LobbyCharacterFlyUpHandle : MonoBehaviour
{
    [SerializeField] private GameEventVoidSO _OnLocalDoneFlyUpSO;
    [SerializeField] private LobbyMatchFoundClound _lobbyMatchFoundClound;
    [SerializeField] private LobbyCharacterAnimation _lobbyCharacterAnimation;

    const float FLY_UP_ANIM_TIME = 3f;
    const float FLY_UP_LOOP_ANIM_TIME = 2f;
    [SerializeField] float FLY_UP_TO = 25f;
    [SerializeField] float FLY_RIGHT_TO = 25f;

    void Start()
    {
        _lobbyCharacterAnimation._OneFlyUp += OnFlyUp;
    }

    async void OnFlyUp(Transform flyTransform, bool isLocalPlayer, float animTimePassed)
    {
        try
        {
            // animTimePassed lets a late caller skip time already elapsed: for example, 1.2 s
            // passed gives (3 - 1.2) * 1000 = 1800 ms.
            await UniTask.Delay((int)((FLY_UP_ANIM_TIME - animTimePassed) * 1000));

            if (isLocalPlayer)
            {
                flyTransform.DOLookAt(Camera.main.transform.position, FLY_UP_ANIM_TIME);
            }

            if (flyTransform)
            {
                // Tweens to local Y = 25 * 3 = 75 over 3 * 2 = 6 seconds.
                flyTransform.DOLocalMoveY(FLY_UP_TO * FLY_UP_ANIM_TIME, FLY_UP_ANIM_TIME * FLY_UP_LOOP_ANIM_TIME);
                if (isLocalPlayer)
                {
                    var localPlayerDirection = (flyTransform.position - Camera.main.transform.position).XZ();
                    // Mapping (x, z) to (z, -x) gives the camera's right-hand perpendicular on the
                    // ground plane, so the local player drifts FLY_RIGHT_TO units to the right as
                    // seen from the camera.
                    var nornal = new Vector2(localPlayerDirection.y, -localPlayerDirection.x).normalized;

                    nornal = nornal * FLY_RIGHT_TO;

                    flyTransform.DOMoveX(flyTransform.position.x + nornal.x, FLY_UP_ANIM_TIME * FLY_UP_LOOP_ANIM_TIME);
                    flyTransform.DOMoveZ(flyTransform.position.z + nornal.y, FLY_UP_ANIM_TIME * FLY_UP_LOOP_ANIM_TIME);
                }
            }

            await UniTask.Delay(1000);

            if (isLocalPlayer)
            {
                _lobbyMatchFoundClound?.OnSpawnCloud();
                _OnLocalDoneFlyUpSO?.Raise();
            }

            await UniTask.Delay(1000);

            await UniTask.Delay((int)(FLY_UP_LOOP_ANIM_TIME * 1000));
            // Unity's overloaded check makes a destroyed object read as false here, after roughly
            // 4 s of waiting.
            if (this.gameObject && !isLocalPlayer)
            {
                this.gameObject.SetActive(false);
            }
        }
        catch { }
    }

    void OnDestroy()
    {
        if (_lobbyCharacterAnimation)
        {
            _lobbyCharacterAnimation._OneFlyUp -= OnFlyUp;
        }
    }

}
