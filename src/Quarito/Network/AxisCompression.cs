using UnityEngine;

namespace Quarito
{
    /// <summary>
    /// An angle in degrees packed into one byte for the network, in steps of 360/256 degrees.
    /// </summary>
    public static class AxisCompression
    {
        public static byte EndCodeAxis(this float degrees)
        {
            return (byte)Mathf.RoundToInt((degrees % 360f + 360f) % 360f / 360f * 256f);
        }

        public static float DeCodeAxis(this byte value)
        {
            return value * 360f / 256f;
        }
    }
}
