using System;
using UnityEngine;

namespace Quarito
{
    /// <summary>
    /// A position or velocity packed into three 16-bit values for the network: each axis covers
    /// -512..512 in steps of 1/64.
    /// </summary>
    [Serializable]
    public struct Ushort3
    {
        private const float RANGE = 512f;
        private const float STEPS_PER_UNIT = 64f;

        public ushort x;
        public ushort y;
        public ushort z;

        private static ushort Pack(float value)
        {
            return (ushort)Mathf.Clamp(Mathf.RoundToInt((value + RANGE) * STEPS_PER_UNIT), 0, ushort.MaxValue);
        }

        private static float Unpack(ushort value)
        {
            return value / STEPS_PER_UNIT - RANGE;
        }

        public static implicit operator Ushort3(Vector3 v)
        {
            return new Ushort3 { x = Pack(v.x), y = Pack(v.y), z = Pack(v.z) };
        }

        public static implicit operator Vector3(Ushort3 v)
        {
            return new Vector3(Unpack(v.x), Unpack(v.y), Unpack(v.z));
        }
    }
}
