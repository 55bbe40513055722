/*
 * Lets the user spin a 3D model shown in the UI by dragging over this object. A pointer down here
 * starts a drag, and Update turns each frame's mouse movement into a speed scaled by screen size,
 * then rotates the target about the camera's up and right axes. When the mouse button is released,
 * the smoothed speed either decays with inertia or stops at once. The camera and the target come
 * from the inspector or from a model spawner.
 */
using MidaTra.Runtime;
using UnityEngine;
using UnityEngine.EventSystems;
using Quarito.MainLoader;
using EventTrigger = UnityEngine.EventSystems.EventTrigger;

namespace MidaTra.Runtime.Features.Minion
{
    public class ThreeDUIObjectViewer : MonoBehaviour
    {
        [Header("Speed")]
        public float rotationSpeed = 10f;

        [Header("X")]
        public bool rotateX = true;

        [Header("Y")]
        public bool rotateY = true;

        public bool invertX;
        public bool invertY;

        [Header("Inertia")]
        public bool useInertia;

        public float slowSpeed = 1f;

        [SerializeField]
        private Camera objectCamera;

        [SerializeField]
        private Transform uiObject3D;

        /// <summary>
        /// Smoothed drag speed. It is handed to _speed when the drag ends, so the spin continues
        /// from it.
        /// </summary>
        private Vector3 _averageSpeed = Vector3.zero;
        private bool _beingDragged;
        private Vector2 _lastMousePosition = Vector2.zero;
        private Vector3 _speed = Vector3.zero;

        private int XMultiplier
        {
            get { return invertX ? -1 : 1; }
        }

        private int YMultiplier
        {
            get { return invertY ? -1 : 1; }
        }

        /// <summary>
        /// Set on every frame without a drag, so the first dragged frame only records the mouse
        /// position and does not rotate.
        /// </summary>
        private bool firstTap;

        private void Awake()
        {
            SetupEvents();
        }

        public void SetupRotateObject(ModelSpawner modelSpawner)
        {
            objectCamera = modelSpawner.cameraObject;
            uiObject3D = modelSpawner.content;
        }

        private void Update()
        {
            if (_lastMousePosition == Vector2.zero)
            {
                _lastMousePosition = Input.mousePosition;
            }

            if (!_beingDragged)
            {
                firstTap = true;
            }

            //prevent multiple tap
            if (_beingDragged && firstTap)
            {
                firstTap = false;
                _lastMousePosition = Input.mousePosition;
                return;
            }

            if (Input.GetMouseButton(0) && _beingDragged)
            {
                var delta = (Vector2) Input.mousePosition - _lastMousePosition;
                delta *= 100;
                // Example: moving 19.2 pixels right on a 1920-wide screen gives 19.2 × 100 / 1920
                // = 1. With rotationSpeed 10 and invertX off, the target turns -10 degrees about
                // the camera's up axis that frame.
                delta.Set(delta.x / Screen.width, delta.y / Screen.height);
                _speed = new Vector3(-delta.x * XMultiplier, delta.y * YMultiplier, 0);
                // At 60 frames per second t is about 0.083, so the average moves roughly 8% toward
                // the current speed each frame.
                _averageSpeed = Vector3.Lerp(_averageSpeed, _speed, Time.deltaTime * 5);
            }
            else
            {
                // The drag ends when the mouse button is no longer held, wherever the pointer is.
                if (_beingDragged)
                {
                    _speed = _averageSpeed;
                    _averageSpeed = Vector3.zero;
                    _beingDragged = false;
                }

                if (useInertia)
                {
                    var t = Time.deltaTime * slowSpeed;

                    // With slowSpeed 1 at 60 frames per second, the speed shrinks by about 1.7%
                    // each frame.
                    _speed = Vector3.Lerp(_speed, new Vector3(0, 0, 0), t);
                }
                else
                {
                    // Without inertia, the speed copied from the average on release is zeroed in
                    // the same frame, so rotation stops at once.
                    _speed = new Vector3(0, 0, 0);
                }
            }

            if (_speed != Vector3.zero)
            {
                //rotation
                if (rotateX)
                    uiObject3D.Rotate(objectCamera.transform.up * (_speed.x * rotationSpeed), Space.World);

                if (rotateY)
                    uiObject3D.Rotate(objectCamera.transform.right * (_speed.y * rotationSpeed), Space.World);
            }

            _lastMousePosition = Input.mousePosition;
        }

        private void SetupEvents()
        {
            EventTrigger trigger = GetComponent<EventTrigger>();
            // Reuses an existing EventTrigger and adds only a PointerDown entry. Releases are
            // detected by polling in Update.
            if (trigger == null) trigger = gameObject.AddComponent<EventTrigger>();

            var pointerDrag = new EventTrigger.Entry();
            pointerDrag.eventID = EventTriggerType.PointerDown;
            pointerDrag.callback.AddListener((e) =>
            {
                _beingDragged = true;
            });

            trigger.triggers.Add(pointerDrag);
        }
    }
}
