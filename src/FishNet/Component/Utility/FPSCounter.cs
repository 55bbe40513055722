/*
 * Holds the settings for an on-screen frame counter: which corner to draw it in (one of four
 * corners or top middle, chosen in the inspector), a GUI style, a frame interval, and an fps value
 * that starts at 60.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace FishNet.Component.Utility
{
    public class FPSCounter : MonoBehaviour
    {
        private enum Corner : int
        {
            TopLeft = 0,
            TopRight = 1,
            BottomLeft = 2,
            BottomRight = 3,
            TopMiddle = 4
        }
        [Tooltip("Which corner to display ping in.")]
        [SerializeField] private Corner _placement = Corner.TopRight;

        private GUIStyle _style = new GUIStyle();
        private float _intervalFrames = 5;

        int fps = 60;
    }
}
