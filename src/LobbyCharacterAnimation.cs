/*
 * Drives a lobby character's Animator from gameplay calls (jump, move, dance and fly craft) and
 * hides the skin's renderers for its first appearance. On clients it subscribes to the skin
 * control, so each skin change swaps in that skin's Animator and renderers; on a server-only
 * instance the component destroys itself in Awake. Every Animator write goes through a helper that
 * returns early when no Animator is set. The timed plays use PlayInFixedTime with the elapsed
 * seconds, so a character that appears late starts mid-clip.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

public class LobbyCharacterAnimation : MonoBehaviour
{
    [SerializeField] private LobbyCharacterSkinControl _characterSkinControl;
    [SerializeField] private Animator _animator;

    private const float FLY_DOWN_ANIM_TIME = 3.5f;
    private const float FLY_UP_ANIM_TIME = 3f;

    /// <summary>
    /// Renderers of the current skin, kept only until ShowAllRenderer re-enables them and clears
    /// the array.
    /// </summary>
    private Renderer[] allRenderer;

    /// <summary>
    /// Raised after a fly-up starts, with the Animator's transform, whether the player is local,
    /// and the elapsed seconds.
    /// </summary>
    internal Action<Transform, bool, float> _OneFlyUp;

    private void Awake()
    {
        // Any exception here, such as from a skin control that cannot be found, is swallowed and
        // leaves the component without a skin callback.
        try
        {
            if (FishNet.InstanceFinder.NetworkManager.IsServerOnly)
            {
                Destroy(this);
                return;
            }
            if (!_characterSkinControl)
            {
                _characterSkinControl = GetComponent<LobbyCharacterSkinControl>();
            }
            _characterSkinControl.AssignChangeSkinCallBack(OnChangeSkin);
        }
        catch
        {
        }
    }

    private void OnChangeSkin(GameObject skin, Animator animator)
    {
        allRenderer = skin.GetComponentsInChildren<Renderer>();
        _animator = animator;
        FirstTimeSetUp();
    }

    bool isFirstTimeApear = true;
    /// <summary>
    /// On the first skin, the renderers stay hidden for 1000 ms and are then shown; once the flag
    /// is cleared, later skin changes skip this step.
    /// </summary>
    private async void FirstTimeSetUp()
    {
        if (isFirstTimeApear == false)
        {
            return;
        }
        HideAllRenderer();
        await UniTask.Delay(1000);
        ShowAllRenderer();
        isFirstTimeApear = false;
    }

    private void HideAllRenderer()
    {
        if (allRenderer != null)
        {
            foreach (var r in allRenderer)
            {
                r.enabled = false;
            }
        }
    }

    private void ShowAllRenderer()
    {
        if (allRenderer != null)
        {
            foreach (var r in allRenderer)
            {
                r.enabled = true;
            }
            // Clearing the array turns later Show and Hide calls into no-ops until the next skin
            // change supplies new renderers.
            allRenderer = null;
        }
    }

    public void OnPlayerJump()
    {
        SetBool(AnimConstants.I_JUMP, true);
    }
    public void OnPlayerHitGround()
    {
        SetBool(AnimConstants.I_JUMP, false);
    }
    public void PlayDanceAnimaton(float animTimePassed)
    {
        SetBool(AnimConstants.I_DANCE, true);
        SetAnimPlayTime(AnimConstants.I_STATE_DANCE, animTimePassed);
    }
    public void StopDanceAnimaton()
    {
        SetBool(AnimConstants.I_DANCE, false);
    }

    /// <summary>
    /// Shows the renderers at once, even during the first-appearance delay, and clears the fly-down
    /// bool when the clip should end; for example, with 1.2 s already passed it waits the remaining
    /// 3.5 - 1.2 = 2.3 s.
    /// </summary>
    public async void PlayFlyDownAnimation(float animTimePassed)
    {
        SetBool(AnimConstants.I_FLY_CRAFT_DOWN, true);
        SetAnimPlayTime(AnimConstants.I_STATE_FLY_DOWN, animTimePassed);
        if (transform == null)
        {
            return;
        }
        ShowAllRenderer();
        await UniTask.Delay((FLY_DOWN_ANIM_TIME - animTimePassed).ToMiliSeconds());
        StopFlyDownAnimation();
    }
    private void StopFlyDownAnimation()
    {
        SetBool(AnimConstants.I_FLY_CRAFT_DOWN, false);
    }

    /// <summary>
    /// Waits until an Animator exists and adds the time spent waiting to the elapsed time. Once the
    /// total exceeds the 3 s clip, the object is deactivated instead of animated; for example, 2.5
    /// s passed plus 0.8 s of waiting gives 3.3 s and hides it.
    /// </summary>
    public async void PlayFlyUpAnimation(float animTimePassed, bool isLocalPlayer = false)
    {
        try
        {
            var oldTime = Time.time;
            await UniTask.WaitUntil(() => _animator != null);
            animTimePassed += Time.time - oldTime;
            if (animTimePassed > FLY_UP_ANIM_TIME)
            {
                gameObject.SetActive(false);
                return;
            }
            SetTrigger(AnimConstants.I_FLY_CRAFT_UP);
            SetAnimPlayTime(AnimConstants.I_STATE_FLY_UP, animTimePassed);
            _OneFlyUp?.Invoke(_animator.transform, isLocalPlayer, animTimePassed);
        }
        catch
        {
        }
    }

    public void OnPlayerMove(float moveSpeedPercent)
    {
        SetFloat(AnimConstants.I_MOVE_SPEED, moveSpeedPercent);
    }

    private void SetTrigger(int nameHash)
    {
        if (_animator == null) return;
        _animator.SetTrigger(nameHash);
    }

    private void SetBool(int nameHash, bool value)
    {
        if (_animator == null) return;
        _animator.SetBool(nameHash, value);
    }
    /// <summary>
    /// Jumps layer 0 straight into the state at the given elapsed seconds, so remote views line up
    /// with the moment the action started.
    /// </summary>
    private void SetAnimPlayTime(int stateHash, float animTimePassed)
    {
        if (!_animator) return;
        _animator.PlayInFixedTime(stateHash, 0, animTimePassed);
    }

    private void SetFloat(int nameHash, float value)
    {
        if (!_animator) return;
        _animator.SetFloat(nameHash, value);
    }

    /// <summary>
    /// Fills the skin control reference in the editor with the same lookup that Awake performs at
    /// runtime.
    /// </summary>
    protected void OnValidate()
    {
        if (!_characterSkinControl)
        {
            _characterSkinControl = GetComponent<LobbyCharacterSkinControl>();
        }
    }
}
