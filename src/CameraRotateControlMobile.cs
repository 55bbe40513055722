using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The touch area that turns the camera on mobile: each frame it shares the drag made on it since
/// the last frame (zero when the finger rests or is lifted).
/// </summary>
public class CameraRotateControlMobile : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    [SerializeField] protected Vector2Comp cameraRatateComp;

    /// <summary>
    /// Screen pixels to axis units, as the mouse axes scale a mouse move.
    /// </summary>
    [SerializeField] private float dragToAxisScale = 0.1f;

    private Vector2 dragThisFrame;

    protected virtual void Start()
    {
        dragThisFrame = Vector2.zero;
        cameraRatateComp.SetValue(Vector2.zero);
    }

    protected virtual void Update()
    {
        cameraRatateComp.SetValue(dragThisFrame * dragToAxisScale);
        dragThisFrame = Vector2.zero;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        dragThisFrame = Vector2.zero;
    }

    public void OnDrag(PointerEventData eventData)
    {
        dragThisFrame += eventData.delta;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        dragThisFrame = Vector2.zero;
    }
}
