/*
 * Packs a Vector3 into three bytes and back, implicitly in both directions. Each axis becomes a
 * step count of quarter units from -32, clamped to 0..255, so decoded values run from -32 to
 * 31.75.
 */
using System;
using UnityEngine;

namespace Quarito
{
    /// <summary>
    /// A position packed into three bytes for the network: each axis covers -32..32 in quarter
    /// units.
    /// </summary>
    [Serializable]
    public struct Quarter3
    {
        private const float RANGE = 32f;
        private const float STEPS_PER_UNIT = 4f;

        public byte x;
        public byte y;
        public byte z;

        private static byte Pack(float value)
        {
            // Example: 1.3 gives (33.3 × 4) = 133.2, which rounds to 133 and unpacks as 1.25. Any
            // input above 31.75 clamps to 255.
            return (byte)Mathf.Clamp(Mathf.RoundToInt((value + RANGE) * STEPS_PER_UNIT), 0, byte.MaxValue);
        }

        private static float Unpack(byte value)
        {
            return value / STEPS_PER_UNIT - RANGE;
        }

        public static implicit operator Quarter3(Vector3 v)
        {
            return new Quarter3 { x = Pack(v.x), y = Pack(v.y), z = Pack(v.z) };
        }

        public static implicit operator Vector3(Quarter3 v)
        {
            return new Vector3(Unpack(v.x), Unpack(v.y), Unpack(v.z));
        }
    }
}
