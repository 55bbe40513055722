// Stand-in for UnityEngine.Input, KeyCode and Cursor (Unity engine): keys, axes and the mouse as the host
// sets them (StandIn.Keys); a key pressed by the host is down for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Space = 32, E = 101, Escape = 27, LeftControl = 306 }
    public enum CursorLockMode { None, Locked, Confined }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly Dictionary<KeyCode, int> downAt = new Dictionary<KeyCode, int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly bool[] mouse = new bool[3];
        internal static readonly int[] mouseDownAt = { -1, -1, -1 };

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => downAt.TryGetValue(key, out var frame) && frame == Time.frameCount;
        public static bool anyKey => held.Count > 0 || mouse[0] || mouse[1] || mouse[2];
        /// <summary>
        /// An axis the host never set reads 0 in this stub, whereas Unity throws an
        /// ArgumentException for an axis that is not set up in its Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        /// <summary>
        /// In this stub it returns the same value as GetAxis, while in Unity GetAxis smooths
        /// keyboard input and GetAxisRaw does not.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) => mouse[button];
        public static bool GetMouseButtonDown(int button) => mouseDownAt[button] == Time.frameCount;
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }
}

namespace StandIn
{
    using UnityEngine;

    /// <summary>The host's keyboard and mouse: what Input reads.</summary>
    public static class Keys
    {
        /// <summary>Presses and releases the key: GetKeyDown holds during the next frame.</summary>
        public static void Press(KeyCode key) => Input.downAt[key] = Time.frameCount + 1;

        public static void Hold(KeyCode key, bool down)
        {
            if (down && Input.held.Add(key)) Input.downAt[key] = Time.frameCount + 1;
            if (!down) Input.held.Remove(key);
        }

        public static void Axis(string axisName, float value) => Input.axes[axisName] = value;

        public static void Mouse(int button, bool down, Vector3 position)
        {
            Input.mousePosition = position;
            if (down && !Input.mouse[button]) Input.mouseDownAt[button] = Time.frameCount + 1;
            Input.mouse[button] = down;
        }

        internal static void Reset()
        {
            Input.held.Clear(); Input.downAt.Clear(); Input.axes.Clear();
            Input.mouse[0] = Input.mouse[1] = Input.mouse[2] = false;
        }
    }
}
