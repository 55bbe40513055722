/*
 * Extends the joystick with touch sprites, an edge effect and a UnityEvent that receives each
 * published direction. Dragging swaps in the active sprites, publishes the base direction and,
 * near the rim, shows an effect pointing at the stick. Releasing restores the default sprites,
 * publishes zero and hides the effect. SetActive fades the group before resetting.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class JoystickMove : JoystickBase 
{
    #region Effect
    [Header("Effect")]
    [UnityEngine.Space(16)]
    [SerializeField] private Sprite defaultTouchMoveEffect;
    [SerializeField] private Sprite touchMoveEffect;
    [SerializeField] private Image touchMoveImg;
    [SerializeField] private Image touchMoveTransform;
    [SerializeField] private Sprite defaultTouchStickEffect;
    [SerializeField] private Sprite touchStickEffect;
    [SerializeField] private Image touchStickImg;
    [SerializeField] private Transform touchStickTransform;
    [SerializeField] private Transform limitEffectTransform;
    [SerializeField] private float limitEffectAppearDistance;
    [SerializeField] private float effectAppearDistance;
    [SerializeField] private float rotateOffset;
    #endregion

    private Vector2 currentDirection;
    [SerializeField]
    private UnityEvent<Vector2> onUpdateValue;
    private Vector2 CurrentDirection
    {
        get { return currentDirection; }
        // The setter invokes onUpdateValue before storing the value, so any assignment notifies
        // listeners, even one that does not change the value.
        set
        {
            onUpdateValue?.Invoke(value);
            currentDirection = value; 
        }
    }

    protected override void Start()
    {
        base.Start();

        SetActive(true);
        // Zero is published at start so listeners begin with no movement.
        CurrentDirection = Constant.Vecter2Zero;
    }
    
    public override void OnDrag(PointerEventData ped)
    {
        base.OnDrag(ped);
        
        touchMoveImg.sprite = touchMoveEffect;
        touchStickImg.sprite = touchStickEffect;

        CurrentDirection = GetMoveDirection();
        
        Vector3 localPos = touchStickTransform.transform.localPosition;
        // Example: with the stick at (30, 0), limitEffectAppearDistance 25 and
        // effectAppearDistance 20, the effect goes to (20, 0) with angle 0. If
        // effectAppearDistance exceeded the stick's length, the vector would reverse and the angle
        // would be 180.
        if(localPos.magnitude >= limitEffectAppearDistance)
        {
            limitEffectTransform.gameObject.SetActive(true);
            limitEffectTransform.localPosition = effectAppearDistance * localPos.normalized;
            Vector3 effectPos = limitEffectTransform.localPosition;
            float dirX = localPos.x - effectPos.x;
            float dirY = localPos.y - effectPos.y;
            // Converts Atan2's radians to degrees for the z rotation, to which rotateOffset is
            // added.
            float angle = (Mathf.Atan2(dirY, dirX) * 180) / Mathf.PI;
            limitEffectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, angle + rotateOffset));
        }
        else
        {
            limitEffectTransform.gameObject.SetActive(false);
        }
    }

    public override void OnPointerUp(PointerEventData ped)
    {
        base.OnPointerUp(ped);

        touchMoveImg.sprite = defaultTouchMoveEffect;
        touchStickImg.sprite = defaultTouchStickEffect;
        CurrentDirection = Constant.Vecter2Zero;
        limitEffectTransform.gameObject.SetActive(false);
    }

    public Vector3 GetJoyStickPos()
    {
        return rectransBaseJoystick.transform.position;
    }

    public override void SetActive(bool isActive)
    {
        this.isActive = isActive;
        if (canvasGroup != null)
        {
            float a = isActive ? 1 : 0;
            canvasGroup.blocksRaycasts = isActive;
            canvasGroup.DOFade(a, 0.35f);
        }
        // Calls this class's OnPointerUp, which reads no event data, so null resets the sprites,
        // the direction and the edge effect as well, and the base's drag also when deactivating.
        this.isActive = true;
        OnPointerUp(null);
        this.isActive = isActive;
    }

    /// <summary>
    /// Left empty, so base.OnPointerUp no longer fades the group to half alpha on release.
    /// </summary>
    public override void HideEffect()
    {
    }
}
