/*
 * Drives an on-screen virtual joystick from pointer events and exposes a direction no longer than
 * 1. OnPointerDown clamps the touch into the allowed area, moves the visible joystick there and
 * records that point as the centre. OnDrag measures the pointer from the centre in sizeDelta
 * units, applies a dead zone until the drag first passes it, and moves the stick image.
 * OnPointerUp resets everything. The bounds set in Awake keep the centre in the left half of the
 * screen, and LoadData moves them to the right half for a right-side joystick.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class JoystickBase : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{

	[TooltipAttribute("Sets the maximum distance the handle (knob) stays away from the center of this joystick. If the joystick handle doesn't look or feel right you can change this value. Must be a whole number. Default value is 4.")]
	[RangeAttribute(1f, 15f)]
	public float joystickHandleDistance = 10f;

	/// <summary>
	/// Dead-zone size; Awake squares it, so the default 0.3 becomes 0.09 in the units OnDrag
	/// measures.
	/// </summary>
	[SerializeField]
	[RangeAttribute(0f, 1f)]
	protected float offerMagnitude = 0.3f;

	public CanvasGroup contentCanvasGroup;
	[SerializeField]
	private RectTransform myRect;

	//This value tells the joystick to stay in one place or be dynamically placed at the user's first touch. If checked, the joystick will stay in one position. If not checked, the joystick position will be wherever the user first touches on the screen.
	[TooltipAttribute("When checked, this joystick will stay in a fixed position.")]
	public bool joystickStaysInFixedPosition;

	
	/// <summary>
	/// Size the moving joystick grows to once the dead zone is passed, and the divisor that turns
	/// local pointer offsets into input units.
	/// </summary>
	[SerializeField]
	private Vector2 sizeDelta = new Vector2(200, 200);
	[SerializeField]
	private Vector2 oginalSize = new Vector2(400, 400);

	public CanvasGroup canvasGroup;
	
	[SerializeField]
	private RectTransform containRect;

	[SerializeField]
	protected RectTransform touchHandleRect;
	[SerializeField]
	protected RectTransform rectransBaseJoystick;
	[SerializeField]
	protected RectTransform rectransMoveJoystick;
	[SerializeField]
	protected RectTransform rectransStickImage;

	public Vector3 InputVector
	{
		get
		{
			return inputDirection;
		}
	}

	private Vector2 inputDirection;
	/// <summary>
	/// False until a drag first leaves the dead zone; while it is false, OnDrag shrinks or zeroes
	/// the input.
	/// </summary>
	internal bool IsSafeDrag;

	private void Awake()
	{
		offerMagnitude *= offerMagnitude;
		Canvas canvas = GetComponentInParent<Canvas>();
		// The minimum is half the base's size in screen pixels. Example: a 400-wide rect at scale
		// 1 and scale factor 1 gives 200, and on a 1920-pixel screen max_WidthBound is 960 - 200 =
		// 760.
		min_WidthBound = rectransBaseJoystick.rect.width * Mathf.Abs(transform.localScale.x) / 2 * canvas.scaleFactor;
		min_HeightBound = rectransBaseJoystick.rect.height * Mathf.Abs(transform.localScale.y) / 2 * canvas.scaleFactor;
		max_WidthBound = (Screen.width / 2) - min_WidthBound;
		max_HeightBound = Screen.height - min_HeightBound;
	}

	protected virtual void Start()
	{
	}

	private float min_WidthBound;
	private float max_WidthBound;
	private float max_HeightBound;
	private float min_HeightBound;
	protected bool isActive = false;
	private bool isRevert;

	public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 resizeDirection = Vector2.zero;
        var pos = Vector2.zero;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rectransBaseJoystick, ped.position, ped.pressEventCamera, out pos))
		{
            pos.x /= sizeDelta.x;
            pos.y /= sizeDelta.y;

            // Both values are in sizeDelta units, so a 100-pixel offset with sizeDelta 200 gives
            // 0.5.
            inputDirection = pos - curentPointed;
			resizeDirection = inputDirection - offerMagnitude * inputDirection.normalized;

			// Removing the dead zone scales both parts by (1 - deadZone / length), so a part turns
			// negative only when the length is below the dead zone. With 0.09, a drag of 0.05
			// gives zero input, and a drag of 0.5 gives 0.41.
			float dotX = inputDirection.x * resizeDirection.x;
			float dotY = inputDirection.y * resizeDirection.y;
			if (!IsSafeDrag)
            {
				if (dotY < 0 || dotX < 0)
				{
					resizeDirection = Constant.Vecter2Zero;
					inputDirection = Constant.Vecter2Zero;
				}
				else
                {
					inputDirection = resizeDirection;
				}
			}
			
			inputDirection = inputDirection.sqrMagnitude > 1 ? inputDirection.normalized : inputDirection;
			if (rectransStickImage != null)
			{
				rectransStickImage.anchoredPosition = inputDirection * sizeDelta / joystickHandleDistance; 
			}
		}
		
		if (resizeDirection != Constant.Vecter2Zero && !IsSafeDrag)
        {
            // Completing the running tween fires its OnComplete, which sets its final size and
            // clears scaleTween, before the new tween starts.
            if (scaleTween != null)
                scaleTween.Complete(true);

            scaleTween = rectransMoveJoystick.DOSizeDelta(sizeDelta, 0.2f).OnComplete(() => { rectransMoveJoystick.sizeDelta = sizeDelta; scaleTween = null; });
			IsSafeDrag = true;
		}
	}
	private Tween scaleTween;
	private Vector2 curentPointed;
	private Vector2 startAnchorPos;
	public virtual void OnPointerDown(PointerEventData ped)
	{
		if (!isActive)
			return;

        curentPointed = ped.position;
        if (curentPointed.x > max_WidthBound)
            curentPointed.x = max_WidthBound;
        else if(curentPointed.x < min_WidthBound)
            curentPointed.x = min_WidthBound;

        if (curentPointed.y > max_HeightBound)
            curentPointed.y = max_HeightBound;
        else if (curentPointed.y < min_HeightBound)
            curentPointed.y = min_HeightBound;

		var currentPointedNotChange = curentPointed;

        // Moves the visible joystick by the clamped point's local offset, then keeps that point in
        // sizeDelta units as the drag origin.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rectransBaseJoystick, curentPointed, ped.pressEventCamera, out curentPointed))
        {
            rectransMoveJoystick.anchoredPosition += curentPointed;
            curentPointed /= sizeDelta;
        }
		
		// When clamping moved the centre, the finger is already away from it, so OnDrag runs now
		// to give input at once.
		if (currentPointedNotChange != ped.position)
        {
            OnDrag(ped);
        }
		
		if (canvasGroup != null)
			canvasGroup.DOFade(1f, 0.15f);

		ShowEffect();
	}
	
	public virtual void OnPointerUp(PointerEventData ped)
	{
		if (!isActive)
			return;
		if (scaleTween != null)
			scaleTween.Complete(true);
		scaleTween = rectransMoveJoystick.DOSizeDelta(oginalSize, 0.2f).OnComplete(() => { rectransMoveJoystick.sizeDelta = oginalSize; scaleTween = null; });
		rectransMoveJoystick.anchoredPosition = rectransBaseJoystick.anchoredPosition;
		inputDirection = Constant.Vecter3Zero;
		if (rectransStickImage != null)
		{
			rectransStickImage.anchoredPosition = Constant.Vecter3Zero;
		}
		// Clearing this makes the next touch pass through the dead zone again.
		IsSafeDrag = false;
		HideEffect();
	}

	public Vector2 GetMoveDirection()
	{
		return inputDirection;
	}

	

	public virtual void HideEffect()
	{
		if (canvasGroup != null)
			canvasGroup.DOFade(0.5f, 0.35f);
	}

	public virtual void ShowEffect()
	{
		if (canvasGroup != null)
		{
			canvasGroup.DOKill();
			canvasGroup.DOFade(1f, 0.2f);
		}
	}
	public virtual void SetActive(bool isActive)
	{
		// Passing null is fine because OnPointerUp never reads the event data; it resets
		// direction, size and the stick image, also when deactivating mid-drag. It runs before
		// the fade, so its own fade does not override the new alpha.
		this.isActive = true;
		// isActive is forced true just before this call so it gets past OnPointerUp's inactive
		// check; the real value is restored next.
		OnPointerUp(null);
		this.isActive = isActive;
		if (canvasGroup != null)
		{
			float a = isActive ? 1 : 0;
			canvasGroup.blocksRaycasts = isActive;
			canvasGroup.DOFade(a, 0.35f);
		}
	}

	public void LoadData()
    {
		// A rect whose x is past the left-half limit counts as a right-side joystick, and the
		// clamping range is moved over by half the screen width.
		if(myRect.position.x > max_WidthBound)
        {
			isRevert = true;
		}
        else
        {
			isRevert = false;
        }

		oginalSize = myRect.rect.size;
		if (isRevert)
        {
			min_WidthBound += Screen.width / 2;
			max_WidthBound += Screen.width / 2;
		}
    }

	public void UnloadDataSize()
    {
		if(isRevert)
        {
			// Undoes LoadData's shift of the bounds and moves containRect left by half the screen;
			// it does nothing unless LoadData set isRevert.
			containRect.position -= new Vector3(Screen.width / 2, 0, 0);
			min_WidthBound -= Screen.width / 2;
			max_WidthBound -= Screen.width / 2;
		}
	}
}
